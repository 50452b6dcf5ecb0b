/*
 * Records one trade certification held by a person: type, number, issue and optional expiry date,
 * and an optional stored document.
 */
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person;

public class PersonTradeCertificationDto : AuditInformationDtoBase
{
	public Guid PersonTradeCertificationId { get; set; }

	[GuidRequired]
	public Guid PersonId { get; set; }

	[Required]
	[Display(Name = "Trade Certification Type")]
	public int? TradeCertificationTypeId { get; set; }

	[Required(AllowEmptyStrings = false)]
	[StringLength(30)]
	public string? Number { get; set; }

	[Required]
	[Display(Name="Issue Date")]
	public DateOnly? IssueDate { get; set; }

	/// <summary>
	/// When set, must be strictly later than IssueDate, so an expiry equal to the issue date is
	/// rejected.
	/// </summary>
	[Display(Name = "Expiry Date")]
	[DateTimeLaterThanOtherDateTime(otherProperty: nameof(IssueDate), ErrorMessage = "The Expiry Date must be later than the Issue Date")]
	public DateOnly? ExpiryDate { get; set; }

	public Guid? StoredDocumentId { get; set; }

	/// <summary>
	/// Optional, but when present its own annotations are validated through ValidateComplexType.
	/// </summary>
	[ValidateComplexType]
	public MemberManager.Common.StoredDocumentDto? StoredDocument { get; set; }
}
