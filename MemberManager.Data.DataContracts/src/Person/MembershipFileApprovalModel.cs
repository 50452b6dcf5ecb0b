using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Person;

/// <summary>
/// Model for just the approval of a membership file.
/// </summary>
public class MembershipFileApprovalModel
{
    /// <summary>
    /// Gets or sets the identifier of the membership file being approved.
    /// </summary>
    [GuidRequired]
    public Guid MembershipFileId { get; set; }

    /// <summary>
    /// Gets or sets whether a Registrant is continuing their previous years of service rather than starting a new period of service.
    /// </summary>
    public bool IsContinuingPreviousYearsOfService { get; set; }
}
