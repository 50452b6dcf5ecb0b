using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// Represents the data required to create a complete email template record, including both the parent template header
/// information and its initial version content.
/// </summary>
public class EmailTemplateCreateModel
{
	/// <summary>
	/// The name of the email template.
	/// </summary>
	[Required(AllowEmptyStrings = false), StringLength(100)]
	public string TemplateName { get; set; }
	/// <summary>
	/// A brief explanation of the purpose or context of the email template.
	/// </summary>
	[Required(AllowEmptyStrings = false), StringLength(400)]
	public string Description { get; set; }
	/// <summary>
	/// Indicates whether the email template is a system-managed template that cannot be deleted.
	/// </summary>
	public bool IsSystemTemplate { get; set; }
}
