using MemberManager.Data.DataContracts.Web;

namespace MemberManager.Blazor.Shared.Extensions;

/// <summary>
/// Defines extension methods for the server DTO: MemberUploadedPersonCourseDto
/// </summary>
public static class MemberUploadedPersonCourseExtensions
{
    /// <summary>
    /// Gets a formatted date string representing when this record was submitted by a member.
    /// </summary>
    /// <param name="memberUploadedPersonCourse"></param>
    /// <returns></returns>
    public static string GetFormattedSubmittedDate(this MemberUploadedPersonCourseDto memberUploadedPersonCourse)
    {
        // The last edit date wins over the creation date, so a record edited after upload shows
        // when it was changed, not first sent; "MMM d, yyyy" gives e.g. "Mar 4, 2024" in the
        // current culture.
        return memberUploadedPersonCourse.UpdatedOn == null
            ? memberUploadedPersonCourse.CreatedOn.ToString("MMM d, yyyy")
            : memberUploadedPersonCourse.UpdatedOn.Value.ToString("MMM d, yyyy");
    }
}
