/*
 * Describes a shop position type as a lookup whose rate history lives in settings snapshots
 * inherited from the base class. It adds validation limits on the names and trade level, plus a
 * RecordId alias for the numeric id.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

public class ShopPositionTypeDto : LookupDtoWithSettingSnapshotsBase<ShopPositionTypeSettingsSnapshotDto>,
                                   IJobRequestPositionTypeDto
{
    public int ShopPositionTypeId { get; set; }

    [Required]
    [Display(Name = "Company Id")]
    public Guid? CompanyId { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(200)]
    [Display(Name = "Position Name")]
    public string PositionName { get; set; }

    [Display(Name = "Short Name")]
    [StringLength(20)]
    public string PositionShortName { get; set; }

    [Display(Name = "Trade Level")]
    [Required(AllowEmptyStrings = false)]
    [StringLength(20)]
    public string TradeLevel { get; set; }

    public bool IsTestingRequired { get; set; }

    public bool IsSupervisionRole { get; set; }

    public bool IsPermittedToUseNameHires { get; set; }

    public bool IsInUse { get; set; }

    public bool IsActive { get; set; }

    /// <summary>
    /// Both JSON libraries skip this alias, so serialized payloads carry the id only as
    /// ShopPositionTypeId. Reading or writing either property touches the same value.
    /// </summary>
    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public int RecordId
    {
        get => ShopPositionTypeId;
        set => ShopPositionTypeId = value;
    }

    /// <summary>
    /// With no snapshots there is no date. When every snapshot has an end date, the result is the
    /// latest of those end dates: snapshots ending on the 1st and the 15th of a month give the
    /// 15th. If any snapshot has no end date, the base class decides.
    /// </summary>
    public override DateTimeOffset? MaxEffectiveStartDate
    {
        get
        {
            if (!HasSettingSnapshots)
                return null;

            return SettingSnapshots.All(ss => ss.EffectiveEndDate.HasValue)
                   ? SettingSnapshots.Max(ss => ss.EffectiveEndDate.Value)
                   : base.MaxEffectiveStartDate;
        }
    }
}
