/*
 * A physical assessment result for a pre-apprentice file: a required, non-blank result of up to 20
 * characters, plus notes and an optional document.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Apprentice;

public class PreApprenticeFilePhysicalAssessmentDto : AuditInformationDtoBase
{
    public Guid PreApprenticeFilePhysicalAssessmentId { get; set; }
    [GuidRequired]
    public Guid PreApprenticeFileId { get; set; }
    [StringLength(20)]
    [Required(AllowEmptyStrings = false)]
    public string Result { get; set; }
    [StringLength(1000)]
    public string? Notes { get; set; }
    public Guid? StoredDocumentId { get; set; }
    
    /// <summary>
    /// When a document is attached, its own annotations are validated as part of this object.
    /// </summary>
    [ValidateComplexType] 
    public StoredDocumentDto? StoredDocument { get; set; }
}
