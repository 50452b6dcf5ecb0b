/*
 * Links one stored document, with optional notes, to a sick leave record.
 */
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person;

public class PersonSickLeaveDocumentDto : AuditInformationDtoBase
{
	public Guid PersonSickLeaveDocumentId { get; set; }

	[GuidRequired]
	public Guid PersonSickLeaveId { get; set; }

	public Guid StoredDocumentId { get; set; }

	/// <summary>
	/// The document object is required, and through ValidateComplexType its own annotations are
	/// validated too.
	/// </summary>
	[Required]
	[Display(Name = "Document")]
	[ValidateComplexType]
	public MemberManager.Common.StoredDocumentDto? StoredDocument { get; set; }

	[StringLength(400)]
	public string? DocumentNotes { get; set; }
}
