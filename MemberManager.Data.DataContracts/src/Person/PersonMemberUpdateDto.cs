/*
 * Holds the profile fields a member may edit: preferred name, gender, photo, phones and SMS
 * opt-in. FromDto builds one from a full PersonDto, and the two Has... properties tell the saving
 * code whether a photo already exists and whether new image bytes are waiting to be uploaded.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Person;

public class PersonMemberUpdateDto
{
    [StringLength(80)]
    [Display(Name = "Preferred Name")]
    public string PreferredName { get; set; }
    [StringLength(20)]
    public string Gender { get; set; }

    [StringLength(256)]
    public string ProfilePhotoResourceId { get; set; }

    /// <summary>
    /// Gets true if this record has a profile photo
    /// </summary>
    public bool HasProfilePhoto => !string.IsNullOrWhiteSpace(ProfilePhotoResourceId);
    /// <summary>
    /// A null or empty array means no new photo was supplied. HasNewProfilePhotoData uses LINQ Any,
    /// so it returns false in both cases.
    /// </summary>
    public byte[] NewProfilePhotoData { get; set; }
    /// <summary>
    /// True if there is profile photo data that will be uploaded to blob storage when saved
    /// </summary>
    public bool HasNewProfilePhotoData => NewProfilePhotoData != null && NewProfilePhotoData.Any();

    /// <summary>
    /// The primary phone must be present and its own fields must validate. The secondary phone is
    /// optional, but it is validated when given.
    /// </summary>
    [Required]
    [ValidateComplexType]
    public PhoneNumberDto PrimaryPhoneNumber { get; set; }
    [ValidateComplexType]
    public PhoneNumberDto SecondaryPhoneNumber { get; set; }

    public bool IsOptingInForSmsNotifications { get; set; }
    /// <summary>
    /// The incoming DTO must not be null, or an ArgumentNullException is thrown. Each field is
    /// assigned directly, so reference-type values such as the photo byte array are shared with
    /// personDto and not copied.
    /// </summary>
    public static PersonMemberUpdateDto FromDto(PersonDto personDto)
    {
        if (personDto == null)
        {
            throw new ArgumentNullException(nameof(personDto));
        }

        return new PersonMemberUpdateDto
        {
            PreferredName = personDto.PreferredName,
            Gender = personDto.Gender,
            ProfilePhotoResourceId = personDto.ProfilePhotoResourceId,
            PrimaryPhoneNumber = personDto.PrimaryPhoneNumber,
            SecondaryPhoneNumber = personDto.SecondaryPhoneNumber,
            NewProfilePhotoData = personDto.NewProfilePhotoData,
            IsOptingInForSmsNotifications = personDto.IsOptingInForSmsNotifications,
        };
    }
}
