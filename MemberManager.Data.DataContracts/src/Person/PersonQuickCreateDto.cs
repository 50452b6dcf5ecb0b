/*
 * Collects the minimum data to create a person: names, email and birth date. Optionally it also
 * collects what is needed for a member portal account. When IsCreatingMemberPortalAccount is true,
 * RequiredIf makes the password, registration type, address and primary phone mandatory; otherwise
 * those fields are optional.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Person;

public class PersonQuickCreateDto
{
    [Required(AllowEmptyStrings = false)]
    [StringLength(40)]
    [Display(Name = "First Name")]
    public string FirstName { get; set; }

    [StringLength(100)]
    [Display(Name = "Middle Name")]
    public string MiddleName { get; set; }

    [StringLength(40)]
    [Required(AllowEmptyStrings = false)]
    [Display(Name = "Last Name")]
    public string LastName { get; set; }

    [Required(AllowEmptyStrings = false)]
    [Display(Name = "Email")]
    [EmailAddress]
    public string EmailAddress { get; set; }

    /// <summary>
    /// BirthDate is nullable so that an empty date field fails [Required] instead of defaulting to
    /// DateOnly.MinValue.
    /// </summary>
    [Required]
    [Display(Name = "Birth Date")]
    public DateOnly? BirthDate { get; set; }

    /// <summary>
    /// The length rules apply to any non-null password, even when no portal account is being
    /// created: 7 characters fails MinLength, and 8 through 128 pass.
    /// </summary>
    [RequiredIf(nameof(IsCreatingMemberPortalAccount), true, ErrorMessage = "The password is required when creating a member portal account for this person.")]
    [MinLength(8)]
    [MaxLength(128)]
    [Display(Name = "Password")]
    public string Password { get; set; }

    [RequiredIf(nameof(IsCreatingMemberPortalAccount), true, ErrorMessage = "The registration type is required when creating a member portal account for this person.")]
    [StringLength(30)]
    [Display(Name = "Registration Type")]
    public string RegistrationType { get; set; }

    public bool IsCreatingMemberPortalAccount { get; set; }

    /// <summary>
    /// This starts as a new empty object, so it is non-null unless a caller sets it to null.
    /// ValidateComplexType has the object-graph validator check the nested object's own attributes.
    /// </summary>
    [RequiredIf(nameof(IsCreatingMemberPortalAccount), true, ErrorMessage = "The address is required when creating a member portal account for this person.")]
    [ValidateComplexType]
    [Display(Name = "Address")]
    public AddressDto Address { get; set; } = new();

    /// <summary>
    /// As with Address, this is created empty by default, and the nested phone rules are checked
    /// through ValidateComplexType.
    /// </summary>
    [RequiredIf(nameof(IsCreatingMemberPortalAccount), true, ErrorMessage = "The primary phone number is required when creating a member portal account for this person.")]
    [ValidateComplexType]
    [Display(Name = "Primary Phone Number")]
    public PhoneNumberDto PrimaryPhoneNumber { get; set; } = new();
}
