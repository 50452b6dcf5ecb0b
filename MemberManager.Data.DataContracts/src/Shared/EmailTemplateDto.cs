using System.ComponentModel.DataAnnotations;


namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// Represents the data transfer object for an email template as well as the versions of that email template.
/// </summary>
public class EmailTemplateDto : AuditInformationDtoBase
{
	/// <summary>
	/// The primary key for the email template.
	/// </summary>
	public int EmailTemplateId { get; set; }
	/// <summary>
	/// The name of the email template.
	/// </summary>
	[Required(AllowEmptyStrings = false)]
	[StringLength(100)]
	[Display(Name = "Template Name")]
	public string TemplateName { get; set; }
	/// <summary>
	/// Indicates whether this is a system template.
	/// System templates are required for important STEP processes and cannot be deleted.
	/// The description for those required, vital templates can be modified, but a message about their structure is displayed.
	/// </summary>
	public bool IsSystemTemplate { get; set; }
	/// <summary>
	/// A brief description of the template.
	/// </summary>
	[Required(AllowEmptyStrings = false)]
	[StringLength(400)]
	public string Description { get; set; }

	/// <summary>
	/// Property bool indicating whether or not the email template has an active version.
	/// </summary>
	public bool HasActiveVersion => ActiveVersion is not null;
	/// <summary>
	/// Gets the email template version flagged as the active version. If none exist, returns <see langword="null"/>.
	/// </summary>
	public EmailTemplateVersionDto ActiveVersion => Versions?.SingleOrDefault(v => v.IsActiveVersion);
	/// <summary>
	/// The associated email template versions for the email template.
	/// </summary>
	public List<EmailTemplateVersionDto> Versions { get; set; } = [];
}
