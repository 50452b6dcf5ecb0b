/*
 * Links a stored document to an apprentice file, with a required document type and optional notes
 * of up to 400 characters.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Apprentice;

public class ApprenticeFileGeneralDocumentDto : AuditInformationDtoBase
{
    public Guid ApprenticeFileGeneralDocumentId { get; set; }
    public Guid ApprenticeFileId { get; set; }
    public Guid StoredDocumentId { get; set; }

    /// <summary>
    /// Required checks only that the document is present; ValidateComplexType also runs the nested
    /// document's own annotations.
    /// </summary>
    [Required]
    [ValidateComplexType]
    [Display(Name = "Document")]
    public StoredDocumentDto StoredDocument { get; set; }
    
    [Required(ErrorMessage = "Please specify a document type")]
    public int? PersonGeneralDocumentTypeId { get; set; }
    
    [StringLength(400)]
    [Display(Name = "Notes")]
    public string? DocumentNotes { get; set; }
}
