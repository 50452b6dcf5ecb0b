/*
 * Binds a FOB ID to a person. PersonId is nullable, so [Required] rejects a missing ID, and the
 * FOB ID must be non-empty and at most 30 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person;

public class PersonFobAssignmentModel
{
    [Required]
    [Display(Name = "Person ID")]
    public Guid? PersonId { get; set; }

    [Required(AllowEmptyStrings = false)]
    [Display(Name = "FOB ID")]
    [StringLength(30)]
    public string FobId { get; set; }
}
