/*
 * Links one stored document, with optional notes, to a withdrawal record.
 */
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person;

public class PersonWithdrawalDocumentDto : AuditInformationDtoBase
{
	public Guid PersonWithdrawalDocumentId { get; set; }

	[GuidRequired]
	public Guid PersonWithdrawalId { get; set; }

	public Guid StoredDocumentId { get; set; }

	/// <summary>
	/// Required, and its own annotations are validated too through ValidateComplexType.
	/// </summary>
	[Required]
	[ValidateComplexType]
	[Display(Name = "Document")]
	public MemberManager.Common.StoredDocumentDto? StoredDocument { get; set; }

	[StringLength(400)]
	public string? DocumentNotes { get; set; }
}
