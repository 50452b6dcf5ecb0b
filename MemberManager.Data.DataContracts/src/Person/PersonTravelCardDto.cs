/*
 * Records a travel card exchanged with a lodge; IsInboundRecord marks the direction and decides
 * whether StartDate is required.
 */
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person;

public class PersonTravelCardDto : AuditInformationDtoBase
{
	public Guid PersonTravelCardId { get; set; }

	[GuidRequired]
	[Display(Name = "Person")]
	public Guid PersonId { get; set; }

	[Required]
	[Display(Name = "Lodge")]
	public Guid? LodgeCompanyId { get; set; }

	/// <summary>
	/// Labels name both directions, since the same fields serve inbound and outgoing cards.
	/// </summary>
	[Required]
	[Display(Name = "Deposited / Issued Date")]
	public DateOnly? IssuedDate { get; set; }

	[Display(Name = "Released / Deposited Date")]
	public DateOnly? ReturnedDate { get; set; }

	/// <summary>
	/// Required only when IsInboundRecord is false; inbound records may leave it empty.
	/// </summary>
	[Display(Name = "Start Date")]
	[RequiredIf(propertyName: nameof(IsInboundRecord), comparisonValue: false, ErrorMessage = "Start Date is required for outgoing travel cards")]
	public DateOnly? StartDate { get; set; }

	public bool IsInboundRecord { get; set; }

	public Guid? TravelCardStoredDocumentId { get; set; }

	/// <summary>
	/// Optional, but a present document is checked against its own annotations.
	/// </summary>
	[ValidateComplexType]
	public MemberManager.Common.StoredDocumentDto? TravelCardStoredDocument { get; set; }
	
	public Guid? PersonUnionActivityId { get; set; }
	public DateOnly? EmailSentToOtherLodgeDate { get; set; }
	public Guid? LastOutOfWorkRegistrationId { get; set; }

	[StringLength(50)]
	public string? ApprovedBy { get; set; }
	public DateOnly? ApprovedOn { get; set; }
}
