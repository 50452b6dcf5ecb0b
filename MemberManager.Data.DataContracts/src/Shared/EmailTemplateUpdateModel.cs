using System.ComponentModel.DataAnnotations;

using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// Represents all data that can be edited for any/all instances of email templates, as well as editable data for
/// a specific version of an email template.
/// </summary>
public class EmailTemplateUpdateModel
{
	/// <summary>
	/// The primary key for the parent email template header.
	/// </summary>
	[Required]
	public int EmailTemplateId { get; set; }
	/// <summary>
	/// The primary key for the email template version.
	/// </summary>
	[RequiredIf(nameof(IsCreatingNewVersion), false)]
	public int? EmailTemplateVersionId { get; set; }
	/// <summary>
	/// A value indicating whether a new email template version should be created as this modification now gets saved.
	/// </summary>
	public bool IsCreatingNewVersion { get; set; }
	/// <summary>
	/// The name of the email template.
	/// </summary>
	[Required(AllowEmptyStrings = false)]
	[StringLength(100)]
	public string TemplateName { get; set; }
	/// <summary>
	/// A brief explanation of the purpose or context of the email template.
	/// </summary>
	[Required(AllowEmptyStrings = false)]
	[StringLength(400)]
	public string Description { get; set; }
	/// <summary>
	/// The name of the email template version.
	/// </summary>
	[Required(AllowEmptyStrings = false)]
	[StringLength(100)]
	[Display(Name = "Version Name")]
	public string VersionName { get; set; }
	/// <summary>
	/// A value indicating whether this version is throughout the program the "active" version that will be sent
	/// out when the email template is needed.
	/// </summary>
	public bool IsActiveVersion { get; set; }
	/// <summary>
	/// The subject line expression associated with this version.
	/// </summary>
	[StringLength(1000)]
	[Display(Name = "Subject")]
	public string SubjectTemplate { get; set; }
	/// <summary>
	/// The HTML body template expression associated with this version.
	/// </summary>
	[Required(AllowEmptyStrings = false)]
	[Display(Name = "Rich Text Template")]
	public string HtmlTemplateBody { get; set; }
	/// <summary>
	/// The plain text body template expression associated with this version.
	/// </summary>
	[Required(AllowEmptyStrings = false)]
	[Display(Name = "Plain Text Template")]
	public string PlainTextTemplateBody { get; set; }
	/// <summary>
	/// The serialized test data that will be provided during the template rendering.
	/// </summary>
	public string TestDataJson { get; set; }
}
