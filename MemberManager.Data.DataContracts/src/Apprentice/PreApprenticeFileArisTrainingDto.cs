/*
 * An Aris training result for a pre-apprentice file, linked to an event attendee, with optional
 * result, score, notes and stored document.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Apprentice;

public class PreApprenticeFileArisTrainingDto
{
    public Guid PreApprenticeFileArisTrainingId { get; set; }
    [GuidRequired]
    public Guid PreApprenticeFileId { get; set; }
    public Guid UnionEventAttendeeId { get; set; }
    
    /// <summary>
    /// AllowedValues permits null and exactly these four strings, compared case-sensitively, so
    /// "pass" is rejected; this set differs from the Worksmart results.
    /// </summary>
    [StringLength(20)]
    [AllowedValues(null, "Fail", "Pass-Probationary", "Fail-Rewrite", "Pass")]
    public string? Result { get; set; }

    [Range(0, Int32.MaxValue)]
    public int? Score { get; set; }
    
    [StringLength(1000)]
    public string? Notes { get; set; }
    
    public Guid? StoredDocumentId { get; set; }
    
    /// <summary>
    /// The document is optional, but when one is attached its own annotations are validated too.
    /// </summary>
    [ValidateComplexType] 
    public StoredDocumentDto? StoredDocument { get; set; }
}
