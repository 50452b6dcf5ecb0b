/*
 * Carries one job termination reason lookup row: a required name of at most 200 characters, four
 * on/off flags that other code reads, and an optional legacy code of at most 100 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MemberManager.Data.DataContracts.Shared;

public class JobTerminationReasonTypeDto
{
    public int JobTerminationReasonTypeId { get; set; }

    [Required(AllowEmptyStrings = false), StringLength(200), Display(Name = "Job Termination Reason")]
    public string? JobTerminationReason { get; set; }

    public bool IsReactivationAllowed { get; set; }

    public bool IsActive { get; set; }

    public bool CanRefillPosition { get; set; }

    public bool IsShownToNonDispatchUsers { get; set; }

    [StringLength(100)]
    public string? LegacyCode { get; set; }
}
