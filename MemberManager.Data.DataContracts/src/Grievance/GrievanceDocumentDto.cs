using System.ComponentModel.DataAnnotations;

using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Grievance;

/// <summary>
/// A file attached to a grievance with mandatory notes.
/// </summary>
public class GrievanceDocumentDto : AuditInformationDtoBase
{
    public Guid GrievanceDocumentId { get; set; }

    [Required]
    public Guid? GrievanceId { get; set; }

    /// <remarks>This is allowed to be null on creation because the user is required to select a file, which will generate the stored document.</remarks>
    public Guid? StoredDocumentId { get; set; }

    /// <summary>
    /// Required even though the id may be null, so a new document must carry the file.
    /// </summary>
    [Required]
    [Display(Name = "Document")]
    public StoredDocumentDto? StoredDocument { get; set; }

    [StringLength(400)]
    [Required(AllowEmptyStrings = false)]
    [Display(Name = "Notes")]
    public string? DocumentNotes { get; set; }
}
