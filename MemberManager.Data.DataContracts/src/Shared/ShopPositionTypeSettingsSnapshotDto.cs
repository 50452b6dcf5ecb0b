/*
 * Represents one dated rate entry for a shop position type. The rate and start date are required,
 * the end date is validated against the start, and Clone copies through a JSON round trip.
 */
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

public class ShopPositionTypeSettingsSnapshotDto : ILookupSettingSnapshot<ShopPositionTypeSettingsSnapshotDto>
{
    public int ShopPositionTypeSettingsSnapshotId { get; set; }

    public int ShopPositionTypeId { get; set; }

    [Required]
    public decimal? Rate { get; set; }

    [Required]
    [Display(Name = "Effective Start Date")]
    public DateTimeOffset? EffectiveStartDate { get; set; }

    [Display(Name = "Effective End Date")]
    [DateTimeEqualOrLaterThanOtherDateTime("EffectiveStartDate",
        ErrorMessage = "The effective end date must be later than the start date")]
    public DateTimeOffset? EffectiveEndDate { get; set; }

    /// <summary>
    /// Unsaved snapshots carry an id of zero or below, so an id of 0 means the record is new.
    /// </summary>
    public bool IsNewRecord => ShopPositionTypeSettingsSnapshotId <= 0;

    public int RecordId => ShopPositionTypeSettingsSnapshotId;

    /// <summary>
    /// Serializing and deserializing with Newtonsoft produces a copy that shares no object with the
    /// original. Anything the serializer skips is lost in the copy.
    /// </summary>
    public ShopPositionTypeSettingsSnapshotDto Clone()
        => JsonConvert.DeserializeObject<ShopPositionTypeSettingsSnapshotDto>(JsonConvert.SerializeObject(this));
}
