using System.ComponentModel.DataAnnotations;

using MemberManager.Common.Annotations;

using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// Represents a snapshot of the settings for a course.
/// </summary>
public class CourseSettingsSnapshotDto : ILookupSettingSnapshot<CourseSettingsSnapshotDto>
{
	/// <summary>
	/// Primary key.
	/// </summary>
	public int CourseSettingsSnapshotId { get; set; }
	/// <summary>
	/// ID for course associated with the new snapshot.
	/// </summary>
	public int CourseId { get; set; }
	/// <summary>
	/// Flag indicating whether the rates for the course are supported by the Lodge.
	/// </summary>
	public bool IsLodgeSupported { get; set; }
	/// <summary>
	/// Flag indicating whether a member who completes the course is job ready.
	/// </summary>
	public bool IsJobReadyCourse { get; set; }
	/// <summary>
	/// The amount supported by the Lodge for the course.
	/// </summary>
	[Range(typeof(decimal), "0", "1000000")]
	[Display(Name = "Lodge Supported Amount")]
	public decimal LodgeSupportedAmount { get; set; }
	/// <inheritdoc />
	[Required]
	[Display(Name = "Effective Start")]
	public DateTimeOffset? EffectiveStartDate { get; set; }
	/// <inheritdoc />
	[DateTimeEqualOrLaterThanOtherDateTime(nameof(EffectiveStartDate), ErrorMessage = "The effective end must be later than the start date")]
	public DateTimeOffset? EffectiveEndDate { get; set; }
	/// <inheritdoc />
	public bool IsNewRecord => CourseSettingsSnapshotId <= 0;
	/// <inheritdoc />
	public int RecordId => CourseSettingsSnapshotId;

	/// <summary>
	/// Creates a deep clone of the current instance via serialization.
	/// </summary>
	/// <returns>A new instance representing a deep copy of the current object.</returns>
	public CourseSettingsSnapshotDto Clone()
	{
		// The JSON round trip gives a copy with no shared references. It carries only properties
		// that Newtonsoft.Json serializes; the get-only IsNewRecord and RecordId are written out,
		// and when read back they are recomputed from the copied id rather than assigned.
		return JsonConvert.DeserializeObject<CourseSettingsSnapshotDto>(JsonConvert.SerializeObject(this))!;
	}
}
