/*
 * Describes a member's transfer out to another lodge, with a required notice letter plus a
 * transfer letter and transfer date that each demand the other. Helper flags report whether
 * letters exist as stored ids or as attached objects.
 */
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person;

public class PersonTransferOutDto : SoftDeleteAuditInformationDtoBase
{
	public Guid PersonTransferOutId { get; set; }

	[GuidRequired]
	public Guid PersonId { get; set; }

	[StringLength(20)]
	public string? FileStatus { get; set; }

	[Required]
	[Display(Name = "Notice of Transfer Date")]
	public DateOnly? NoticeOfTransferDate { get; set; }

	[Required]
	[Display(Name = "Transfer to Lodge")]
	public Guid? TransferToLodgeCompanyId { get; set; }

	public DateOnly? DuesToBePaidTo { get; set; }

	public int? DeathAssessmentToBePaidTo { get; set; }


	public Guid? NoticeOfTransferLetterStoredDocumentId { get; set; }

	[Required]
	[Display(Name = "Notice of Transfer Letter")]
	public MemberManager.Common.StoredDocumentDto? NoticeOfTransferLetterStoredDocument { get; set; }

	[StringLength(400)]
	public string? Notes { get; set; }

	/// <summary>
	/// Required only while an attached transfer letter object is not flagged for deletion; a stored
	/// id alone does not trigger it.
	/// </summary>
	[Display(Name = "Transfer Date")]
	[RequiredIf(propertyName: nameof(IsTransferDateRequired), comparisonValue: true, ErrorMessage = "The Transfer Date is required because a Transfer Letter has been uploaded.")]
	public DateOnly? TransferDate { get; set; }

	public Guid? TransferLetterStoredDocumentId { get; set; }

	[Display(Name = "Transfer Letter")]
	[RequiredIfOtherPropertyHasValue(otherProperty: nameof(TransferDate), ErrorMessage = "The Transfer Letter is required because a Transfer Date has been set.")]
	public MemberManager.Common.StoredDocumentDto? TransferLetterStoredDocument { get; set; }


	public Guid? PersonUnionActivityId { get; set; }

	/// <summary>
	/// An id of Guid.Empty counts as no stored letter.
	/// </summary>
	public bool HasStoredNoticeOfTransferLetter => this.NoticeOfTransferLetterStoredDocumentId is not null && this.NoticeOfTransferLetterStoredDocumentId != Guid.Empty;

	public bool HasNoticeOfTransferLetter => this.HasStoredNoticeOfTransferLetter || this.NoticeOfTransferLetterStoredDocument is not null;

	public bool HasStoredTransferLetter => this.TransferLetterStoredDocumentId is not null && this.TransferLetterStoredDocumentId != Guid.Empty;

	/// <summary>
	/// Checks the id only for null, so Guid.Empty counts here, unlike in HasStoredTransferLetter.
	/// </summary>
	public bool HasTransferLetter => this.TransferLetterStoredDocumentId is not null || this.TransferLetterStoredDocument is not null;
	/// <summary>
	/// The pattern is true only for a non-null document whose IsFlaggedForDeletion is false, so
	/// flagging the letter for deletion drops the date requirement.
	/// </summary>
	public bool IsTransferDateRequired => this.TransferLetterStoredDocument is { IsFlaggedForDeletion: false };
}
