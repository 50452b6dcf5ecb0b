/*
 * Asks for a copy of an existing union event under a new title and date and time. The title is
 * required and at most 100 characters, and the attendees can optionally be copied along.
 */
using System;
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Events;

public class UnionEventCopyRequest
{
    [GuidRequired]
    public Guid UnionEventId { get; set; }

    [Display(Name = "Event Title")]
    [Required(AllowEmptyStrings = false)]
    [StringLength(100)]
    public string EventTitle { get; set; }

    [Required]
    [Display(Name = "Event Date & Time")]
    public DateTimeOffset? EventDateTime { get; set; }

    public bool IncludeAttendees { get; set; }
}
