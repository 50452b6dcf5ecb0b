using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Person;

/// <summary>
/// Represents the model for creating a Membership Review File.
/// </summary>
public class MembershipReviewFileCreationModel
{
    /// <summary>
    /// Gets or sets the identifier for the Person.
    /// </summary>
    [GuidRequired]
    public Guid PersonId { get; set; }

    /// <summary>
    /// Gets or sets the external contacts; e.g. lawyers, other locals' business representatives, etc.
    /// </summary>
    [StringLength(400)]
    public string? ExternalContacts { get; set; }

    /// <summary>
    /// Gets or sets the notes or comments for the review.
    /// </summary>
    [StringLength(4000)]
    [Required(AllowEmptyStrings = false)]
    public string? Notes { get; set; }
}
