/*
 * A note on an apprentice file, with an importance flag and an optional expiry; whether it has
 * expired is computed each time it is read.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Apprentice;

public class ApprenticeFileNoteDto : AuditInformationDtoBase
{
    public Guid ApprenticeFileNoteId { get; set; }
    
    [Required]
    [Display(Name = "Apprentice File ID")]
    public Guid? ApprenticeFileId { get; set; }
    
    /// <summary>
    /// With AllowEmptyStrings false, empty and whitespace-only text both fail validation.
    /// </summary>
    [Display(Name = "Note Text")]
    [Required(AllowEmptyStrings = false)]
    public string NoteText { get; set; }
    
    public bool IsHighImportance { get; set; }
    
    public DateTimeOffset? ExpiryDate { get; set; }
    
    [StringLength(200)]
    [Display(Name = "Expired By")]
    public string? ExpiredBy { get; set; }

    /// <summary>
    /// Compares against the current time on each read, so the same object can change from not
    /// expired to expired. No expiry means never expired, and an expiry equal to now already counts
    /// as expired.
    /// </summary>
    public bool IsExpired
    {
        get
        {
            if (!ExpiryDate.HasValue)
            {
                return false;
            }
            
            return ExpiryDate.Value <= DateTimeOffset.Now;
        }
    }

}
