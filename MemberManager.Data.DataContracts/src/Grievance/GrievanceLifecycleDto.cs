/*
 * Tracks a grievance's progress through successive stages: investigation and approval, the filing
 * letter, third-party resolution, mediation, arbitration and decision, plus flags for outside
 * review. Each stage has a nullable completion flag, meeting or deadline dates, and free-text
 * names and places capped by StringLength. Only the decision stage has conditional rules: once
 * IsDecisionCompleted is true, a status and a date are required, and any chosen status also
 * demands a date.
 */
using System.ComponentModel.DataAnnotations;

using MemberManager.Common.Annotations;
using MemberManager.Data.DataContracts.Shared;

#nullable disable

namespace MemberManager.Data.DataContracts.Grievance;

public class GrievanceLifecycleDto
{
    public Guid GrievanceLifecycleId { get; set; }

    [Required]
    public Guid? GrievanceId { get; set; }

    /// <summary>
    /// These two flags match GrievanceLifecycleExternalReviewPatchModel, which carries just these
    /// two.
    /// </summary>
    public bool IsWithLegal { get; set; }

    public bool IsWithBoilermakersInternational { get; set; }

    /// <summary>
    /// This completion flag and those of later stages are nullable, which leaves a not-yet-answered
    /// state besides true and false.
    /// </summary>
    public bool? IsPendingInvestigationCompleted { get; set; }

    public DateOnly? InvestigationStartedDate { get; set; }

    public DateOnly? GrievanceApprovedDate { get; set; }

    public Guid? ApprovedByBusinessRepresentativeId { get; set; }

    public BusinessRepresentativeDto ApprovedByBusinessRepresentative { get; set; }

    public bool? IsFileGrievanceLetterCompleted { get; set; }

    public DateOnly? LetterSentDate { get; set; }

    public bool IsEmailSentToEmployer { get; set; }

    [StringLength(50)]
    public string RegisteredMailTrackingNumber { get; set; }

    public DateOnly? EmployerReceivedLetterDate { get; set; }

    public DateOnly? FileGrievanceLetterDeadlineDate { get; set; }

    public bool? IsThirdPartyResolutionCompleted { get; set; }

    public DateOnly? ThirdPartyResolutionMeetingDate { get; set; }

    [Display(Name = "3rd Party Name")]
    [StringLength(400)]
    public string ThirdPartyName { get; set; }

    [Display(Name = "3rd Party Meeting Location")]
    [StringLength(400)]
    public string ThirdPartyMeetingLocation { get; set; }

    public DateOnly? ThirdPartyResolutionDeadlineDate { get; set; }

    public bool? IsMediationCompleted { get; set; }

    public DateOnly? MediationMeetingDate { get; set; }

    [Display(Name = "Mediator Name")]
    [StringLength(400)]
    public string MediatorName { get; set; }

    [Display(Name = "Mediation Meeting Location")]
    [StringLength(400)]
    public string MediationMeetingLocation { get; set; }

    public DateOnly? MediationDeadlineDate { get; set; }

    public bool? IsArbitrationCompleted { get; set; }

    public DateOnly? ArbitrationMeetingDate { get; set; }

    [Display(Name = "Arbitration Name")]
    [StringLength(400)]
    public string ArbitratorName { get; set; }

    [Display(Name = "Arbitration Meeting Location")]
    [StringLength(400)]
    public string ArbitrationMeetingLocation { get; set; }

    public DateOnly? ArbitrationDeadlineDate { get; set; }

    public bool? IsDecisionCompleted { get; set; }

    /// <summary>
    /// Only true triggers this rule; null or false leaves the status optional.
    /// </summary>
    [RequiredIf(nameof(IsDecisionCompleted), true, ErrorMessage = "This is required because you have marked the decision step as complete")]
    public int? DecisionGrievanceStatusTypeId { get; set; }

    /// <summary>
    /// Two independent triggers apply: a completed decision step, or any status already chosen. For
    /// example, a status set while IsDecisionCompleted is null still requires a date.
    /// </summary>
    [RequiredIf(nameof(IsDecisionCompleted), true, ErrorMessage = "This is required because you have marked the decision step as complete")]
    [RequiredIfOtherPropertyHasValue(nameof(DecisionGrievanceStatusTypeId), ErrorMessage = "This is required because you have indicated that a decision has been made")]
    public DateOnly? DecisionDate { get; set; }

    [Display(Name = "Decision Reason")]
    [StringLength(400)]
    public string DecisionReason { get; set; }
}
