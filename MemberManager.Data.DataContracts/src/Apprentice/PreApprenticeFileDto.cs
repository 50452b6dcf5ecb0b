/*
 * A pre-apprentice file with its status, notes and four pass flags for Aris, Worksmart, the
 * physical assessment and the drug and alcohol screening.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Apprentice;

public class PreApprenticeFileDto : AuditInformationDtoBase
{
    public Guid PreApprenticeFileId { get; set; }
    [GuidRequired]
    public Guid PersonId { get; set; }
    
    [StringLength(20)]
    [Required(AllowEmptyStrings = false)]
    public string FileStatus { get; set; }

    [StringLength(1000)]
    public string? Notes { get; set; }
    
    public bool IsArisPassed { get; set; }
    public bool IsWorksmartPassed { get; set; }
    public bool IsPhysicalAssessmentPassed { get; set; }
    public bool IsDrugAndAlcoholScreeningPassed { get; set; }

    /// <summary>
    /// Derived from FileStatus through PreApprenticeFileConstants on each read, so it follows
    /// status changes without being stored.
    /// </summary>
    public bool IsClosed
    {
        get
        {
            return PreApprenticeFileConstants.FileStatus.IsClosedState(this.FileStatus);
        }
    }
}
