using System.ComponentModel.DataAnnotations;


namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// Dto class for <see cref="Course"/>.
/// </summary>
public class CourseDto : LookupDtoWithSettingSnapshotsBase<CourseSettingsSnapshotDto>
{
	/// <summary>
	/// Primary key
	/// </summary>
	public int CourseId { get; set; }
	/// <summary>
	/// Name of the course.
	/// </summary>
	[Required(AllowEmptyStrings = false)]
	[StringLength(200)]
	[Display(Name = "Course Name")]
	public string CourseName { get; set; }
	/// <summary>
	/// Indicates whether the course is active.
	/// </summary>
	public bool IsActive { get; set; }
	/// <summary>
	/// A code that was assigned prior to implementing enhanced configuration serving as a unique identifier for the lookup record.
	/// </summary>
	[StringLength(100)]
	public string LegacyCode { get; set; }
	/// <summary>
	/// Flag indicating whether the course is offered at the lodge.
	/// </summary>
	public bool IsOfferedAtLodge { get; set; }
	/// <summary>
	/// Flag indicating whether the course requires documentation.
	/// </summary>
	public bool RequiresDocumentation { get; set; }
	/// <summary>
	/// Flag indicating whether the course is displayed on STEP Portal.
	/// </summary>
	public bool IsDisplayedOnStepPortal { get; set; }
}
