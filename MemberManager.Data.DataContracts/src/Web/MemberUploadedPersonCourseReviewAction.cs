using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Web;

/// <summary>
/// An enumerator containing different actions an apprentice can do to an uploaded course review report
/// </summary>
public enum MemberUploadedPersonCourseReviewAction
{
	/// <summary>
	/// Indicates the action is for an approved attempt during form submission
	/// </summary>
	Approve,

	/// <summary>
	/// Indicates the action is for a rejected attempt during form submission
	/// </summary>
	Reject,
}
