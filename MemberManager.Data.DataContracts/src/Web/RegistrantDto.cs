/*
 * Registration submitted by someone applying through the portal. It adds account, approval,
 * rejection and submission state, a registration source and a registrant type to the person
 * fields. Approval and rejection are separate flags, and HasApprovalOrRejectionDecisionBeenMade is
 * true if either is set. The attachment total and Clone work on the inherited photo data and the
 * other inherited members.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Web;

public class RegistrantDto : PersonDtoBase, ICloneable
{
    /// <summary>
    /// The base constructor runs first. These lines replace its defaults, so the address starts
    /// with country "CA", the primary phone is required and the secondary phone is optional.
    /// </summary>
    public RegistrantDto()
    {
        Address = new AddressDto
        {
            CountryCode = "CA"
        };

        PrimaryPhoneNumber = new PhoneNumberDto
        {
            IsRequired = true
        };

        SecondaryPhoneNumber = new PhoneNumberDto
        {
            IsRequired = false
        };
    }

    public Guid RegistrantId { get; set; }

    public bool IsAccountDisabled { get; set; }

    [StringLength(400)] public string? AccountDisabledReason { get; set; }

    public bool IsApproved { get; set; }

    public string ApprovedBy { get; set; }

    public DateTimeOffset? ApprovedOn { get; set; }

    public bool IsRejected { get; set; }

    public string RejectedBy { get; set; }

    public DateTimeOffset? RejectedOn { get; set; }

    [StringLength(400)] public string RejectionReason { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(30)]
    public string RegistrationSource { get; set; }

    public Guid? AlsoMemberOfLodgeCompanyId { get; set; }

    public bool IsSubmitted { get; set; }

    public DateTimeOffset? SubmittedOn { get; set; }

    [Display(Name = "Registration Intent"), Required(AllowEmptyStrings = false), StringLength(30)]
    public string RegistrantType { get; set; }

    /// <summary>
    /// Adds up the lengths of the attachments present. A 2048-byte new photo gives 2048 and no
    /// photo gives 0. If the checked long sum overflows, the result is long.MaxValue.
    /// </summary>
    public long TotalAttachmentsByteCount
    {
        get
        {
            try
            {
                var allValues = new List<long?>
                {
                    NewProfilePhotoData?.Length
                };
                return allValues.Where(value => value.HasValue).Cast<long>().Sum();
            }
            catch (OverflowException)
            {
                return long.MaxValue;
            }
        }
    }

    public bool HasApprovalOrRejectionDecisionBeenMade => IsApproved || IsRejected;

    /// <summary>
    /// MemberwiseClone copies shallowly, so the clone shares reference members such as the
    /// NewProfilePhotoData array with the original.
    /// </summary>
    public object Clone()
    {
        return MemberwiseClone();
    }
}
