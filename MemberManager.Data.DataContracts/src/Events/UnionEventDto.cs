/*
 * Describes a union event: type, title, capacity, status text, date and time, description,
 * location, mandatory flag and cancellation reason. IsCancelled and IsCompleted are derived from
 * the status text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Events;

public class UnionEventDto : AuditInformationDtoBase
{
    public Guid UnionEventId { get; set; }

    [Display(Name = "Event Type")]
    [Required]
    public int? UnionEventTypeId { get; set; }

    [Display(Name = "Event Title")]
    [Required(AllowEmptyStrings = false)]
    [StringLength(100)]
    public string EventTitle { get; set; }

    /// <summary>
    /// Because it is nullable and has a Range, capacity must be set and must be at least 1.
    /// </summary>
    [Required]
    [Range(1, int.MaxValue)]
    public int? Capacity { get; set; }

    [StringLength(20)]
    [Display(Name = "Event Status")]
    public string UnionEventStatus { get; set; }

    /// <summary>
    /// Status is matched as exact, case-sensitive text. For example, a lower-case "cancelled" makes
    /// IsCancelled false.
    /// </summary>
    public bool IsCancelled => UnionEventStatus == "Cancelled";

    public bool IsCompleted => UnionEventStatus == "Completed";

    [Required]
    [Display(Name = "Event Date & Time")]
    public DateTimeOffset? EventDateTime { get; set; }

    [Display(Name = "Event Description")]
    [StringLength(4000)]
    public string EventDescription { get; set; }
    
    [Display(Name = "Event Location")]
    [StringLength(1000)]
    public string EventLocation { get; set; }

    public bool IsMandatory { get; set; }

    /// <summary>
    /// Required only when UnionEventStatus equals "Cancelled", the same text IsCancelled checks.
    /// </summary>
    [RequiredIf("UnionEventStatus", "Cancelled", ErrorMessage = "Please provide a reason for the event being cancelled")]
    [StringLength(400)]
    public string CancellationReason { get; set; }
}
