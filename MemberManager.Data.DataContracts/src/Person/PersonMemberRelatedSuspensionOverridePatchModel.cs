/*
 * Carries the two values needed to override a suspension. Both must be non-empty, with the names
 * limited to 50 characters and the reasons to 400.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person;

public class PersonMemberRelatedSuspensionOverridePatchModel
{
    [StringLength(50)]
    [Required(AllowEmptyStrings = false)]
    [Display(Name = "Overridden By")]
    public string OverridenBy { get; set; }

    [StringLength(400)]
    [Required(AllowEmptyStrings = false)]
    [Display(Name = "Override Reason")]
    public string OverrideReason { get; set; }
}
