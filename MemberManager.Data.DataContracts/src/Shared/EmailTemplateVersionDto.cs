using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// Represents the data transfer object for a singular email template version, including its subject and/or body expressions.
/// </summary>
public class EmailTemplateVersionDto : AuditInformationDtoBase
{
	/// <summary>
	/// The primary key for the email template version
	/// </summary>
	public int EmailTemplateVersionId { get; set; }
	/// <summary>
	/// The email template ID to which this version belongs.
	/// </summary>
	[Required]
	public int? EmailTemplateId { get; set; }
	/// <summary>
	/// A unique name for this version in the context of its email template.
	/// </summary>
	[Required(AllowEmptyStrings = false)]
	[StringLength(100)]
	[Display(Name = "Version Name")]
	public string VersionName { get; set; }
	/// <summary>
	/// Indicates whether this email template version is considered the active version as of now.
	/// This means the active version is the one that gets sent out when the email template is needed.
	/// Only one version per parent email template can be flagged as the active version.
	/// </summary>
	public bool IsActiveVersion { get; set; }
	/// <summary>
	/// The unrendered subject line expression that will be rendered at such time as the email template is being
	/// prepared for sending.
	/// </summary>
	[StringLength(1000)]
	[Display(Name = "Subject Template")]
	public string SubjectTemplate { get; set; }
	/// <summary>
	/// The unrendered body expression that will be rendered as an HTML body at such time as the email template is
	/// being prepared for sending.
	/// </summary>
	[Required(AllowEmptyStrings = false)]
	[Display(Name = "HTML Template Body")]
	public string HtmlTemplateBody { get; set; }
	/// <summary>
	/// The unrendered body expression that will be rendered as a plain-text body at such time as the email template
	/// is being prepared for sending.
	/// </summary>
	[Required(AllowEmptyStrings = false)]
	[Display(Name = "Plain Text Template Body")]
	public string PlainTextTemplateBody { get; set; }
	/// <summary>
	/// The raw test data JSON for this email template version. When serialized, this is the collection of
	/// key-value pairs that make sense for this template testing, in addition to any auto-included data.
	/// </summary>
	[Display(Name = "Test Data")]
	public string TestDataJson { get; set; }
}
