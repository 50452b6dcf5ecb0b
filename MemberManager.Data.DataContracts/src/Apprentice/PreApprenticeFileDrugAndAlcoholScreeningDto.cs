/*
 * A drug and alcohol screening result for a pre-apprentice file, with notes and an optional stored
 * document.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Apprentice;

public class PreApprenticeFileDrugAndAlcoholScreeningDto : AuditInformationDtoBase
{
    public Guid PreApprenticeFileDrugAndAlcoholScreeningId { get; set; }
    [GuidRequired]
    public Guid PreApprenticeFileId { get; set; }
    
    /// <summary>
    /// Free text of up to 20 characters rather than a fixed set; empty or whitespace-only text
    /// fails validation.
    /// </summary>
    [StringLength(20)]
    [Required(AllowEmptyStrings = false)]
    public string Result { get; set; }

    [StringLength(1000)]
    public string? Notes { get; set; }
    
    public Guid? StoredDocumentId { get; set; }
    
    [ValidateComplexType] 
    public StoredDocumentDto? StoredDocument { get; set; }
}
