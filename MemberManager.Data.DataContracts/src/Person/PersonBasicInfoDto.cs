using System.Diagnostics.CodeAnalysis;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Person;

/// <summary>
/// Represents the basic Data Transfer Object for a Person, for summaries etc that don't need the full details.
/// </summary>
[SuppressMessage("Design", "CA1056:URI-like properties should not be strings", Justification = "Required by a custom json attribute to force lowercase hrefs.")]
public class PersonBasicInfoDto : IPersonBusinessCard
{
    /// <summary>
    /// Gets or sets the identifier of the Person.
    /// </summary>
    public Guid PersonId { get; set; }

    /// <summary>
    /// Gets or sets the registration number for the registrant / members and apprentices.
    /// </summary>
    public string? RegistrationNumber { get; set; }

    /// <summary>
    /// Gets or sets the member type identifier.
    /// </summary>
    public int? MemberTypeId { get; set; }

    /// <summary>
    /// Gets or sets the member type name.
    /// </summary>
    public string? MemberType { get; set; }

    /// <summary>
    /// Gets or sets the member status type identifier.
    /// </summary>
    public int? MemberStatusTypeId { get; set; }

    /// <summary>
    /// Gets or sets the member status type name.
    /// </summary>
    public string? MemberStatusType { get; set; }

    /// <summary>
    /// Gets or sets the first and last name of the Person.
    /// </summary>
    public string? FirstAndLastName { get; set; }

    /// <summary>
    /// Gets or sets the first name of the Person.
    /// </summary>
    public string? FirstName { get; set; }

    /// <summary>
    /// Gets or sets the last name of the Person.
    /// </summary>
    public string? LastName { get; set; }

    /// <summary>
    /// Gets or sets the middle name of the Person.
    /// </summary>
    public string? MiddleName { get; set; }

    /// <summary>
    /// Gets or sets the preferred first name, if any.   (i.e. to shorten "William" down to "Bill".)
    /// </summary>
    public string? PreferredName { get; set; }

    /// <summary>
    /// Gets or sets the Person's primary phone number.
    /// </summary>
    public PhoneNumberDto? PrimaryPhoneNumber { get; set; }

    /// <summary>
    /// Gets or sets the email address of the Person.
    /// </summary>
    public string? EmailAddress { get; set; }

    /// <summary>
    /// Gets or sets the address city of the Person.
    /// </summary>
    public string? AddressCity { get; set; }

    /// <summary>
    /// Gets or sets the region/province ISO code of the Person's address.
    /// </summary>
    public string? AddressRegionIsoCode { get; set; }

    /// <summary>
    /// Gets or sets the Person's address region/province name.  (e.g. "Nova Scotia")
    /// </summary>
    public string? AddressRegionName { get; set; }

    /// <summary>
    /// Gets or sets whether the Person is Quality Control Personnel.
    /// </summary>
    public bool IsQualityControlPersonnel { get; set; }

    /// <summary>
    /// Gets or sets whether the Person is sick.
    /// </summary>
    public bool IsSick { get; set; }

    /// <summary>
    /// Gets or sets whether the Person is on Short Term Sick Leave.
    /// </summary>
    public bool IsOnShortTermSickLeave { get; set; }

    /// <summary>
    /// Gets or sets whether the Person is on Long Term Sick Leave.
    /// </summary>
    public bool IsOnLongTermSickLeave { get; set; }

    /// <summary>
    /// Gets or sets whether the Person is deceased.
    /// </summary>
    public bool IsDeceased { get; set; }

    /// <summary>
    /// Gets or sets the apprentice number, if present.
    /// </summary>
    public string? ApprenticeNumber { get; set; }

    /// <summary>
    /// Gets or sets the Person's associated registrant's identifier, if any.
    /// </summary>
    public Guid? AssociatedRegistrantId { get; set; }

    /// <summary>
    /// Gets or sets the name of the person's primary trade classification, if assigned.
    /// </summary>
    public string? PrimaryTradeClassificationName { get; set; }

    /// <summary>
    /// Gets the person's name formatted for display purposes, i.e. "John William Smith", without any preferred name.
    /// </summary>
    public string FullName
    {
        // Middle name is dropped when it is null, empty or whitespace, which avoids a double
        // space. For example, "John", "   ", "Smith" gives "John Smith".
        get
        {
            // Concat treats a null first or last name as empty, so a missing first name still
            // yields a leading space, e.g. " Smith". FormattedName trims this, but FullName does
            // not.
            return
                !string.IsNullOrWhiteSpace(this.MiddleName)
                ? string.Concat(
                    this.FirstName,
                    " ",
                    this.MiddleName,
                    " ",
                    this.LastName)
                : string.Concat(
                this.FirstName,
                " ",
                this.LastName);
        }
    }

    /// <summary>
    /// Gets the person's name formatted for display purposes, i.e. "\"Bill\" John William Smith", with any preferred name in quotation marks.
    /// </summary>
    public string FormattedName
    {
        // A whitespace-only preferred name counts as absent and falls back to the trimmed full
        // name.
        get
        {
            // Two spaces separate the quoted preferred name from the full name. Trim only touches
            // the ends, so "Bill" with "John Smith" gives "\"Bill\"  John Smith", and a missing
            // first name can still leave an inner double space.
            return string.IsNullOrWhiteSpace(this.PreferredName) ? this.FullName.Trim() : ("\"" + this.PreferredName + "\"  " + this.FullName).Trim();
        }
    }

    /// <summary>
    /// Gets the person's primary phone number for business card display purposes.
    /// </summary>
    public PhoneNumberDto? Phone { get { return this.PrimaryPhoneNumber; } }
}
