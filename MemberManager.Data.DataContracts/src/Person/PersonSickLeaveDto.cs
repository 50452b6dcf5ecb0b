/*
 * Holds a person's sick leave case, from the request and injury dates through short-term and
 * optional long-term leave to return to work. Three dates are required, and two later dates are
 * checked against the short-term start.
 */
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person;

public class PersonSickLeaveDto : AuditInformationDtoBase
{
	public Guid PersonSickLeaveId { get; set; }

	[GuidRequired(ErrorMessage = "The Person ID is required")]
	public Guid PersonId { get; set; }

	[StringLength(20)]
	public string? FileStatus { get; set; }

	public DateOnly? DuesPaidPriorToShortTermSickLeave { get; set; }

	[StringLength(400)]
	public string? Notes { get; set; }

	[Required]
	[Display(Name = "Request for Sick Leave Received Date")]
	public DateOnly? RequestForSickLeaveReceivedDate { get; set; }

	[Required]
	[Display(Name = "Injury Effective Date")]
	public DateOnly? InjuryEffectiveDate { get; set; }

	[Required]
	[Display(Name = "Sick Leave Start Date")]
	public DateOnly? ShortTermSickLeaveStartDate { get; set; }

	/// <summary>
	/// Plain flags with no annotations; they default to false on a new instance.
	/// </summary>
	public bool IsWcbClaim { get; set; }

	/// <summary>
	/// Declared strictly later than ShortTermSickLeaveStartDate: a short-term start on day 5
	/// accepts day 6 but not day 5.
	/// </summary>
	[Display(Name = "Long Term Start Date")]
	[DateTimeLaterThanOtherDateTime(otherProperty: nameof(ShortTermSickLeaveStartDate))]
	public DateOnly? LongTermSickLeaveStartDate { get; set; }

	public int? CurrentDeathAssessmentAsOfStartingLongTermSickLeave { get; set; }

	public DateOnly? UpdateRequestReceivedDate { get; set; }

	public DateOnly? NotifiedNoLongerEligibleDate { get; set; }

	public bool IsLongTermDisabilityFromBenefitsProvider { get; set; }

	/// <summary>
	/// Same strictly-later rule against the short-term start; ActualReturnToWorkDate below has no
	/// such check.
	/// </summary>
	[Display(Name = "Projected Return to Work Date")]
	[DateTimeLaterThanOtherDateTime(otherProperty: nameof(ShortTermSickLeaveStartDate))]
	public DateOnly? ProjectedReturnToWorkDate { get; set; }

	[Display(Name = "Actual Return to Work Date")]
	public DateOnly? ActualReturnToWorkDate { get; set; }

	public bool IsOnIndefiniteSickLeave { get; set; }

	public Guid? PersonUnionActivityId { get; set; }

	public Guid? PreviouslyActiveOutOfWorkRegistrationId { get; set; }

	public DateOnly? StartingDuesMonth { get; set; }
	public int? StartingDeathAssessmentNumber { get; set; }
}
