using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// Represents the data that is editable on the parent email template header.
/// </summary>
public class EmailTemplateHeaderPatchModel
{
	/// <summary>
	/// The primary key for the parent email template header.
	/// </summary>
	[Required]
	public int? EmailTemplateId { get; set; }
	/// <summary>
	/// The name of the email template.
	/// </summary>
	[Required(AllowEmptyStrings = false)]
	[StringLength(100)]
	[Display(Name = "Template Name")]
	public string TemplateName { get; set; }
	/// <summary>
	/// A brief explanation of the purpose or context of the email template.
	/// </summary>
	[Required(AllowEmptyStrings = false)]
	[StringLength(400)]
	public string Description { get; set; }
}
