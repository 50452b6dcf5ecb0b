/*
 * Review request for one uploaded course. It needs the upload id and an action, with optional
 * comments of up to 400 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Web;

public class MemberUploadedPersonCoursePatchModel
{
    [Required] public Guid? MemberUploadedPersonCourseId { get; set; }

    [Required] public MemberUploadedPersonCourseReviewAction? ReviewAction { get; set; }
    [StringLength(400)] public string? Comments { get; set; }
}
