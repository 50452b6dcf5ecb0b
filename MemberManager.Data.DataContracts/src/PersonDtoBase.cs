/*
 * Adds gender, contact, birth date, profile photo and SMS opt-in details to the name fields of
 * PersonWithFullNameBase, with DataAnnotations limits for form validation. The constructor fills
 * the address and both phone numbers with new objects, so nested validation always has something
 * to walk; subclasses can replace them in their own constructors. Read-only values built from
 * these fields report whether a photo exists, build a display name, and decide whether enough is
 * filled in to search by.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts;

public abstract class PersonDtoBase : PersonWithFullNameBase, IBusinessCard
{
    protected PersonDtoBase()
    {
        Address = new AddressDto();
        PrimaryPhoneNumber = new PhoneNumberDto();
        SecondaryPhoneNumber = new PhoneNumberDto();
    }

    [Required(AllowEmptyStrings = false), StringLength(20)]
    public string? Gender { get; set; }

    [StringLength(80), Display(Name = "Preferred Name")]
    public string? PreferredName { get; set; }

    [Required(AllowEmptyStrings = false), EmailAddress, StringLength(256), Display(Name = "Email Address")]
    public string? EmailAddress { get; set; }

    [Required, Display(Name = "Birth Date")]
    public DateOnly? BirthDate { get; set; }

    [ValidateComplexType, Required] public AddressDto? Address { get; set; }

    [ValidateComplexType, Required] public PhoneNumberDto? PrimaryPhoneNumber { get; set; }
    [ValidateComplexType] public PhoneNumberDto? SecondaryPhoneNumber { get; set; }

    public bool IsOptingInForSmsNotifications { get; set; }
    public DateOnly? OptInDateForSmsNotifications { get; set; }
    public DateOnly? OptOutDateForSmsNotifications { get; set; }

    [StringLength(256)] public string? ProfilePhotoResourceId { get; set; }
    public bool HasProfilePhoto => !string.IsNullOrWhiteSpace(ProfilePhotoResourceId);

    public byte[]? NewProfilePhotoData { get; set; }
    /// <summary>
    /// True only for a non-null array with at least one byte, so an empty upload counts as no new
    /// photo.
    /// </summary>
    public bool HasNewProfilePhotoData => NewProfilePhotoData is not null && NewProfilePhotoData.Any();

    /// <summary>
    /// With PreferredName "Bob", FirstName "Robert" and LastName "Smith" this gives "Bob" in
    /// quotes, two spaces, then "Robert Smith"; with a blank PreferredName it is just the trimmed
    /// FullName.
    /// </summary>
    [JsonIgnore] public string FormattedName => string.IsNullOrWhiteSpace(PreferredName) ? FullName.Trim() : $@"""{PreferredName}""  {FullName}".Trim();

    /// <summary>
    /// Any one of first name, last name or birth date is enough: a record with only a birth date
    /// returns true.
    /// </summary>
    [JsonIgnore] public bool CanBeUsedForQuerying => !string.IsNullOrWhiteSpace(FirstName) || !string.IsNullOrWhiteSpace(LastName) || BirthDate.HasValue == true;


    public PhoneNumberDto? Phone => PrimaryPhoneNumber;

}
