/*
 * Flat list row for a registrant. It holds contact, lodge, account and decision state, the name
 * parts, the address and primary phone, and the registrant type.
 */
using System.Text.Json.Serialization;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Web;

public class RegistrantListItem
{
    public Guid RegistrantId { get; set; }

    public string EmailAddress { get; set; }

    public string? RegistrationSource { get; set; }
    public Guid? AlsoMemberOfLodgeCompanyId { get; set; }
    public string AlsoMemberOfLodgeNumber { get; set; }


    public string FirstName { get; set; }
    public string MiddleName { get; set; }
    public string LastName { get; set; }

    public bool IsAccountDisabled { get; set; }
    public string AccountDisabledReason { get; set; }

    public bool IsApproved { get; set; }
    public bool IsRejected { get; set; }

    public int? TradeClassificationId { get; set; }

    /// <summary>
    /// FullName repeats the rule of PersonWithFullNameBase without trimming. "Ann", "Marie", "Lee"
    /// gives "Ann Marie Lee", and a blank middle name gives "Ann Lee". System.Text.Json skips it.
    /// </summary>
    [JsonIgnore]
    public string FullName => string.IsNullOrWhiteSpace(MiddleName)
        ? FirstName + " " + LastName
        : $"{FirstName} {MiddleName} {LastName}";

    public AddressDto? Address { get; set; }
    public DateTimeOffset? SubmittedOn { get; set; }
    public PhoneNumberDto PrimaryPhoneNumber { get; set; }

    public string RegistrantType { get; set; }
}
