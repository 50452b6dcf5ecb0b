/*
 * Gives a person's summary for search lists and business cards: identity, membership type and
 * status, contact details, trade and program flags, plus two computed display members.
 */
using System.Text.Json.Serialization;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Person;

public class PersonListItem : IBusinessCard
{
    public Guid PersonId { get; set; }
    public bool IsQualityControlPersonnel { get; set; }

    public string UnionRegistrationNumber { get; set; }

    public int? MemberTypeId { get; set; }
    public string MemberType { get; set; }

    public int? MemberStatusTypeId { get; set; }
    public string MemberStatusType { get; set; }

    public Guid? AssociatedRegistrantId { get; set; }

    public DateOnly BirthDate { get; set; }

    public string EmailAddress { get; set; }

    public string FirstName { get; set; }
    public string MiddleName { get; set; }
    public string LastName { get; set; }
    public string PreferredName { get; set; }
    /// <summary>
    /// System.Text.Json skips this derived name. A null, empty or whitespace-only middle name is
    /// left out, so there is never a double space. With first name F, middle M and last L the
    /// result is "F M L", and without M it is "F L".
    /// </summary>
    [JsonIgnore]
    public string FullName => string.IsNullOrWhiteSpace(MiddleName) ? $"{FirstName} {LastName}" : $"{FirstName} {MiddleName} {LastName}";

    public AddressDto Address { get; set; }

    public PhoneNumberDto PrimaryPhoneNumber { get; set; }
    public PhoneNumberDto SecondaryPhoneNumber { get; set; }

    public bool IsMultiTicketed { get; set; }

    public string PrimaryTradeClassification { get; set; }

    public int? WqrPersonId { get; set; }
    public int? LabourPowerMemberId { get; set; }

    public int? RsapProgramId { get; set; }
    public string RsapStatus { get; set; }

    public bool IsMepActive { get; set; }

    /// <summary>
    /// Returns the same reference as PrimaryPhoneNumber, so setting PrimaryPhoneNumber changes what
    /// Phone reports.
    /// </summary>
    public PhoneNumberDto Phone => PrimaryPhoneNumber;
}
