/*
 * Carries one person's retirement record between layers, with data-annotation rules for
 * validation. The application document is demanded only while the record is unsaved, and the card
 * sent-to-member date is tied to the card received date.
 */
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person;

public class PersonRetirementDto : AuditInformationDtoBase
{
	public Guid PersonRetirementId { get; set; }

	[GuidRequired]
	public Guid PersonId { get; set; }

	[StringLength(20)]
	[Display(Name = "File Status")]
	public string? FileStatus { get; set; }

	[Display(Name = "Pension Effective Date")]
	public DateOnly? PensionEffectiveDate { get; set; }

	[Display(Name = "Retirement Effective Date")]
	public DateOnly? RetirementEffectiveDate { get; set; }

	[Display(Name = "Dues to be Paid To")]
	public DateOnly? DuesToBePaidTo { get; set; }

	[Display(Name = "Death Assessment to be Paid To")]
	public int? DeathAssessmentToBePaidTo { get; set; }

	/// <summary>
	/// Holds the id of an already stored application document; the StoredDocumentDto below is the
	/// document object itself.
	/// </summary>
	public Guid? RetirementApplicationStoredDocumentId { get; set; }

	/// <summary>
	/// Required only when IsRetirementApplicationStoredDocumentRequired is true, so a new record
	/// needs the application document and an existing one can be saved without it.
	/// </summary>
	[RequiredIf(propertyName: nameof(IsRetirementApplicationStoredDocumentRequired), comparisonValue: true, ErrorMessage = "Please provide a digital copy of the retirement application document")]
	[Display(Name = "Application Letter")]
	public MemberManager.Common.StoredDocumentDto? RetirementApplicationStoredDocument { get; set; }

	[Display(Name = "Retirement Application Sent to Kansas")]
	public DateOnly? RetirementApplicationSentToKansasDate { get; set; }

	[Display(Name = "Retirement Card Received From Kansas")]
	public DateOnly? RetirementCardReceivedFromKansasDate { get; set; }

	[Display(Name = "Retirement Card Sent to Member")]
	[DateTimeEqualOrLaterThanOtherDateTime(otherProperty: nameof(RetirementCardReceivedFromKansasDate))]
	public DateOnly? RetirementCardSentToMemberDate { get; set; }

	[StringLength(400)]
	public string? Notes { get; set; }

	public Guid? RetirementLetterStoredDocumentId { get; set; }

	[Display(Name = "Retirement Letter")]
	public MemberManager.Common.StoredDocumentDto? RetirementLetterStoredDocument { get; set; }

	public Guid? PersonUnionActivityId { get; set; }

	/// <summary>
	/// This and the next property both treat Guid.Empty as the mark of a record not yet saved.
	/// </summary>
	public bool IsNewRecord => this.PersonRetirementId == Guid.Empty;

	public bool IsRetirementApplicationStoredDocumentRequired => this.PersonRetirementId == Guid.Empty;
}
