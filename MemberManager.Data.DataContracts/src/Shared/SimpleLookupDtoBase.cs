/*
 * Base for simple lookups, giving each a required description of up to 200 characters and an
 * active flag.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Shared;

public abstract class SimpleLookupDtoBase
{
    [Required(AllowEmptyStrings = false)]
    [StringLength(200)]
    [Display(Name = "Description")]
    public string Description { get; set; }

    public bool IsActive { get; set; }
}
