/*
 * Holds a member's withdrawal card case: card number, dues and death assessments owed or waived,
 * mailing and effective dates, and links to earlier withdrawals. Waiving either amount demands a
 * reason, and one derived flag decides whether the application can go to the member.
 */
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person;

public class PersonWithdrawalDto : AuditInformationDtoBase
{
	public Guid PersonWithdrawalId { get; set; }

	[GuidRequired]
	public Guid PersonId { get; set; }

	[StringLength(20)]
	public string? FileStatus { get; set; }

	[Display(Name = "Withdrawal Card #")]
	[Required(AllowEmptyStrings = false)]
	[StringLength(10)]
	public string? WithdrawalCardNumber { get; set; }

	[Display(Name = "Dues to be Paid To")] 
	public DateOnly? DuesToBePaidTo { get; set; }
	/// <summary>
	/// An int, unlike the date-valued DuesToBePaidTo.
	/// </summary>
	[Display(Name="DA to be Paid To")]
	public int? DeathAssessmentToBePaidTo { get; set; }



	public bool WaiveDues { get; set; }

	/// <summary>
	/// Required only when WaiveDues is true; the death assessment pair below follows the same rule.
	/// </summary>
	[RequiredIf(propertyName: nameof(WaiveDues), comparisonValue: true)]
	[StringLength(400)]
	[Display(Name = "Waive Dues Reason")]
	public string? WaiveDuesReason { get; set; }

	public bool WaiveDeathAssessments { get; set; }

	[RequiredIf(propertyName: nameof(WaiveDeathAssessments), comparisonValue: true)]
	[StringLength(400)]
	[Display(Name = "Waive Death Assessments Reason")]
	public string? WaiveDeathAssessmentsReason { get; set; }

	[Display(Name = "Application Sent to Member")]
	public DateOnly? WithdrawalCardApplicationSentToMemberDate { get; set; }
	[Display(Name = "Completed Card Send to Member")]
	public DateOnly? CompletedWithdrawalCardSentToMember { get; set; }

	[Display(Name="Effective Date")]
	public DateOnly? WithdrawalCardEffectiveDate { get; set; }

	
	[Display(Name = "Kansas Report #")]
	[StringLength(10)]
	public string? KansasReportNumber { get; set; }
	[Display(Name = "Package Sent to Kansas")]
	public DateOnly? PackageSentToKansasDate { get; set; }

	[Display(Name = "Expiry Date")]
	public DateOnly? WithdrawalCardExpiryDate { get; set; }

	[Display(Name = "Deposited Date")]
	public DateOnly? WithdrawalCardDepositedDate { get; set; }

	[StringLength(400)]
	public string? Notes { get; set; }
	
	public Guid? PersonUnionActivityId { get; set; }
	public Guid? PreviousPersonWithdrawalId { get; set; }
	public Guid? RootPersonWithdrawalId { get; set; }
	public Guid? AssociatedMembershipFileId { get; set; }
	public bool IsArchived { get; set; }

	/// <summary>
	/// True only when FileStatus is exactly "Pending" (case-sensitive), RootPersonWithdrawalId is
	/// null and no deposited date is set; any other status, including null, gives false.
	/// </summary>
	public bool CanApplicationBeSentToMember => FileStatus == "Pending" && this.RootPersonWithdrawalId is null && this.WithdrawalCardDepositedDate is null;
}
