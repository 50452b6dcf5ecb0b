using System.ComponentModel.DataAnnotations;

using MemberManager.Common.Annotations;

using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// Represents a snapshot of the settings for a field position type.
/// </summary>
public class FieldPositionTypeSettingsSnapshotDto : ILookupSettingSnapshot<FieldPositionTypeSettingsSnapshotDto>
{
	/// <summary>
	/// Primary key.
	/// </summary>
	public int FieldPositionTypeSettingsSnapshotId { get; set; }
	/// <summary>
	/// ID for field position type associated with the new snapshot.
	/// </summary>
	public int FieldPositionTypeId { get; set; }
	/// <summary>
	/// First numeric rate value in the value pair underlying the rate type.
	/// </summary>
	[Required]
	[Range(typeof(decimal), "0", "1000000")]
	[Display(Name = "Rate 1")]
	public decimal? Rate1 { get; set; }
	/// <summary>
	/// Second numeric rate value in the value pair underlying the rate type.
	/// </summary>
	[Required]
	[Range(typeof(decimal), "0", "1000000")]
	[Display(Name = "Rate 2")]
	public decimal? Rate2 { get; set; }
	/// <summary>
	/// Secondary rate value similar to hazard rate.
	/// </summary>
	[Required]
	[Range(typeof(decimal), "0", "1000000")]
	[Display(Name = "Rate 3")]
	public decimal? Rate3 { get; set; }
	/// <inheritdoc />
	[Required]
	[Display(Name = "Effective Start")]
	public DateTimeOffset? EffectiveStartDate { get; set; }
	/// <inheritdoc />
	[DateTimeEqualOrLaterThanOtherDateTime(nameof(EffectiveStartDate), ErrorMessage = "The effective end must be later than the start date")]
	public DateTimeOffset? EffectiveEndDate { get; set; }
	/// <inheritdoc />
	public bool IsNewRecord => FieldPositionTypeSettingsSnapshotId <= 0;
	/// <inheritdoc />
	public int RecordId => FieldPositionTypeSettingsSnapshotId;

	/// <summary>
	/// Creates a deep clone of the current instance via serialization.
	/// </summary>
	/// <returns>A new instance representing a deep copy of the current object.</returns>
	public FieldPositionTypeSettingsSnapshotDto Clone()
	{
		// The serialization round trip gives a deep copy. Rate1 to Rate3 each stay within 0 to
		// 1,000,000 and are required, and the end date may equal the start.
		return JsonConvert.DeserializeObject<FieldPositionTypeSettingsSnapshotDto>(JsonConvert.SerializeObject(this))!;
	}
}
