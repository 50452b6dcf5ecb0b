/*
 * Records the end of one dispatch: the notice and effective dates, the reason type, comments, who
 * terminated it, and an optional refill decision.
 */
using System;
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Dispatch;


public class JobDispatchTerminationDto
{
    public Guid JobDispatchTerminationId { get; set; }

    /// <summary>
    /// Required fields are nullable so that an unset value fails validation instead of passing as
    /// Guid.Empty or a default date.
    /// </summary>
    [Required]
    [Display(Name = "Associated Dispatch Record")]
    public Guid? JobRequestDispatchId { get; set; }

    [Required]
    [Display(Name = "Termination Notice Date")]
    public DateOnly? TerminationNoticeDate { get; set; }

    [Required]
    [Display(Name = "Termination Effective Date")]
    public DateOnly? TerminationEffectiveDate { get; set; }

    [Required]
    [Display(Name = "Termination Reason")]
    public int? JobTerminationReasonTypeId { get; set; }

    [StringLength(4000)]
    [Display(Name = "Termination Comments")]
    public string JobDispatchTerminationComment { get; set; }

    [StringLength(200)]
    [Display(Name = "Terminated By")]
    public string TerminatedBy { get; set; }
    
    /// <summary>
    /// Nullable, so it can be left unset, unlike the plain bool in the refill patch model.
    /// </summary>
    public bool? IsRefillNeeded { get; set; }
}
