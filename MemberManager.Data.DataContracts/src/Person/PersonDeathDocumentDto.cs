using System.ComponentModel.DataAnnotations;
using MemberManager.Common;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Person;

/// <summary>
/// Represents the Data Transfer Object for a Person Death Document.
/// </summary>
public class PersonDeathDocumentDto : AuditInformationDtoBase
{
    /// <summary>
    /// Gets or sets the identifier for the Person Death Document record.
    /// </summary>
    public Guid PersonDeathDocumentId { get; set; }

    /// <summary>
    /// Gets or sets the identifier for the person death record.
    /// </summary>
    [GuidRequired]
    public Guid PersonDeathId { get; set; }

    /// <summary>
    /// Gets or sets the identifier for the Stored Document record.
    /// </summary>
    public Guid StoredDocumentId { get; set; }

    /// <summary>
    /// Gets or sets the Stored Document (including its metadata e.g. file type, file name, file size, etc.)
    /// </summary>
    [Required]
    [ValidateComplexType]
    public StoredDocumentDto? StoredDocument { get; set; }

    /// <summary>
    /// Gets or sets optional notes about the Person Death Document.
    /// </summary>
    [StringLength(400)]
    public string? DocumentNotes { get; set; }
}
