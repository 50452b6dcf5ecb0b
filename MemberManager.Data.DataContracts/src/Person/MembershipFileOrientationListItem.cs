using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person;

/// <summary>
/// Data Transfer Object for a membership file orientation list item.
/// </summary>
public class MembershipFileOrientationListItem
{
    /// <summary>
    /// Gets or sets the identifier for the Membership File.
    /// </summary>
    public Guid MembershipFileId { get; set; }

    /// <summary>
    /// Gets or sets the identifier for the membership file orientation.
    /// </summary>
    public Guid MembershipFileOrientationId { get; set; }

    /// <summary>
    /// Gets or sets the identifier for the union event.
    /// </summary>
    public Guid UnionEventId { get; set; }

    /// <summary>
    /// Gets or sets the event location for the orientation event.
    /// </summary>
    [StringLength(1000)]
    public string? EventLocation { get; set; }

    /// <summary>
    /// Gets or sets the event date and time.
    /// </summary>
    public DateTimeOffset EventDateTime { get; set; }

    /// <summary>
    /// Gets or sets the identifier of the union event attendee.  This is used to indicate whether they plan to attend, whether they attended / skipped, etc.
    /// </summary>
    public Guid UnionEventAttendeeId { get; set; }

    /// <summary>
    /// Gets or sets the identifier for the Person / member who needs to attend the orientation.
    /// </summary>
    public Guid PersonId { get; set; }

    /// <summary>
    /// Gets or sets whether the Person / member is planning to attend the event.
    /// </summary>
    /// <remarks>
    /// If null, the member hasn't responded as to whether they're planning to attend or not.
    /// </remarks>
    public bool? IsPlanningToAttendEvent { get; set; }

    /// <summary>
    /// Gets or sets whether the Person / member has actually attended the event or was a no-show.
    /// </summary>
    /// <remarks>
    /// If null, it has not been tracked whether the member has attended or not yet.
    /// </remarks>
    public bool? AttendedEvent { get; set; }

    /// <summary>
    /// Gets or sets whether the requirement has been completed.
    /// </summary>
    public bool IsCompleted { get; set; }

    /// <summary>
    /// Gets or sets whether the requirement has been cancelled.
    /// </summary>
    public bool IsCancelled { get; set; }
}
