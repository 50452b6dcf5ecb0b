using MemberManager.Common;
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person;

/// <summary>
/// Data Transfer Object for a document for a review file.
/// </summary>
public class MembershipReviewFileDocumentDto : AuditInformationDtoBase
{
    /// <summary>
    /// Gets or sets the identifier for the document record.
    /// </summary>
    public Guid MembershipReviewFileDocumentId { get; set; }

    /// <summary>
    /// Gets or sets the identifier for the review file the document is associated with.
    /// </summary>
    [GuidRequired]
    public Guid MembershipReviewFileId { get; set; }

    /// <summary>
    /// Gets or sets the identifier for the stored document record.
    /// </summary>
    public Guid StoredDocumentId { get; set; }

    /// <summary>
    /// Gets or sets the stored document record.
    /// </summary>
    [Required]
    [ValidateComplexType]
    public StoredDocumentDto? StoredDocument { get; set; }

    /// <summary>
    /// Gets or sets notes about the document.
    /// </summary>
    [StringLength(400)]
    public string? Notes { get; set; }
}
