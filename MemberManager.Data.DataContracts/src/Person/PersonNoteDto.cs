/*
 * Holds one note on a person, with a type, importance, office-use flag, optional expiry and the
 * audit fields from the base class. IsExpired compares the expiry against the current clock on
 * every read.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person;

public class PersonNoteDto : AuditInformationDtoBase
{
    public Guid PersonNoteId { get; set; }

    public Guid PersonId { get; set; }

    [StringLength(4000)]
    [Required(AllowEmptyStrings = false)]
    [Display(Name = "Note Text")]
    public string NoteText { get; set; }

    /// <summary>
    /// The type ID is nullable so that an unselected type fails [Required] and is not saved as 0.
    /// </summary>
    [Required]
    [Display(Name = "Note Type")]
    public int? NoteTypeId { get; set; }

    public bool IsHighImportance { get; set; }

    [Display(Name = "Expiry Date")]
    public DateTimeOffset? ExpiryDate { get; set; }

    [StringLength(200)]
    public string ExpiredBy { get; set; }

    public bool IsOfficeUseOnly { get; set; }

    /// <summary>
    /// A note with no expiry date never expires. An expiry equal to the current instant already
    /// counts as expired, because the test is &lt;=.
    /// </summary>
    public bool IsExpired => ExpiryDate != null && (ExpiryDate.Value <= DateTimeOffset.Now);
}
