/*
 * Cancels a union event with a required reason of at most 400 characters, and an empty or
 * whitespace-only reason is rejected.
 */
using System;
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Events;

public class UnionEventCancellationModel
{
    [GuidRequired]
    public Guid UnionEventId { get; set; }

    [Display(Name = "Cancellation Reason")]
    [Required(AllowEmptyStrings = false)]
    [StringLength(400)]
    public string CancellationReason { get; set; }
}
