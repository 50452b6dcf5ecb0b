/*
 * Cancels a job request with a reason type, and the nullable reason id must be set to pass
 * validation.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Dispatch;

public class JobRequestCancellationModel
{
    public Guid JobRequestId { get; set; }

    [Required]
    [Display(Name = "Cancellation Reason")]
    public int? JobRequestCancellationReasonTypeId { get; set; }
}
