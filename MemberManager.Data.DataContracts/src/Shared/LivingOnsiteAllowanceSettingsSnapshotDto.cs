/*
 * Represents one dated allowance amount for a living onsite allowance type, with a required start,
 * an optional end and an amount.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;
using MemberManager.Common.Annotations;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

public class LivingOnsiteAllowanceSettingsSnapshotDto : ILookupSettingSnapshot<LivingOnsiteAllowanceSettingsSnapshotDto>
{
    public int LivingOnsiteAllowanceSettingSnapshotId { get; set; }

    [Required]
    public int? LivingOnsiteAllowanceTypeId { get; set; }

    [Required, Display(Name = "Effective Start")]
    public DateTimeOffset? EffectiveStartDate { get; set; }

    /// <summary>
    /// Validation accepts an end equal to the start, not only a later one.
    /// </summary>
    [DateTimeEqualOrLaterThanOtherDateTime(nameof(EffectiveStartDate), ErrorMessage = "The effective end must be later than the start date")]
    public DateTimeOffset? EffectiveEndDate { get; set; }

    /// <summary>
    /// Accepts 0 through 1,000,000 inclusive.
    /// </summary>
    [Range(typeof(decimal), "0", "1000000", ErrorMessage = "Allowance Amount must be greater than 0."), Display(Name = "Allowance Amount")]
    public decimal AllowanceAmount { get; set; }

    /// <summary>
    /// Only an id of exactly 0 counts as new here.
    /// </summary>
    public bool IsNewRecord => this.LivingOnsiteAllowanceSettingSnapshotId == 0;

    public int RecordId => this.LivingOnsiteAllowanceSettingSnapshotId;

    public LivingOnsiteAllowanceSettingsSnapshotDto Clone()
    {
        // A JSON round trip gives an independent copy.
        return JsonConvert.DeserializeObject<LivingOnsiteAllowanceSettingsSnapshotDto>(JsonConvert.SerializeObject(this));
    }
}
