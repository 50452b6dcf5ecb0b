using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Person;

/// <summary>
/// Data Transfer Object for a membership file orientation requirement.
/// </summary>
public class MembershipFileOrientationDto
{
    /// <summary>
    /// Gets or sets the identifier for the record.
    /// </summary>
    public Guid MembershipFileOrientationId { get; set; }
    
    /// <summary>
    /// Gets or sets the identifier for the membership file / application.
    /// </summary>
    public Guid MembershipFileId { get; set; }
    
    /// <summary>
    /// Gets or sets the identifier for the union event attendee of the orientation for new applicants.
    /// </summary>
    public Guid UnionEventAttendeeId { get; set; }
}
