using MemberManager.Common;
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person;

/// <summary>
/// Represents the Data Transfer Object for a Membership Review File.
/// </summary>
public class MembershipReviewFileDto : AuditInformationDtoBase
{
    /// <summary>
    /// Gets or sets the identifier for the Membership Review File.
    /// </summary>
    public Guid MembershipReviewFileId { get; set; }

    /// <summary>
    /// Gets or sets the identifier for the Person.
    /// </summary>
    [Display(Name = "Person")]
    [GuidRequired]
    public Guid PersonId { get; set; }

    /// <summary>
    /// Gets or sets the file status.
    /// </summary>
    [Display(Name = "File Status")]
    [StringLength(20)]
    [Required(AllowEmptyStrings = false)]
    public string? FileStatus { get; set; }

    /// <summary>
    /// Gets or sets the external contacts; e.g. lawyers, other locals' business representatives, etc.
    /// </summary>
    [Display(Name = "External Contacts")]
    [StringLength(400)]
    public string? ExternalContacts { get; set; }

    /// <summary>
    /// Gets or sets the notes or comments for the review.
    /// </summary>
    [StringLength(4000)]
    public string? Notes { get; set; }

    /// <summary>
    /// Gets or sets the details about the action completed when the review file is completed, whether it's a decision, revocation, directive, etc.
    /// </summary>
    [Display(Name = "Action Completed")]
    [StringLength(4000)]
    public string? ActionCompleted { get; set; }

    /// <summary>
    /// Gets or sets the date that the file was closed.
    /// </summary>
    [Display(Name = "File Closed Date")]
    public DateOnly? FileClosedDate { get; set; }
}
