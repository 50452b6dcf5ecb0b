/*
 * An apprentice file row for lists and business-card display, with trade, status flags, name
 * parts, email, address and primary phone.
 */
using System.Text.Json.Serialization;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Apprentice;

public class ApprenticeFileListItem : IBusinessCard
{
    public Guid ApprenticeFileId { get; set; }
    public Guid PersonId { get; set; }
    
    public string ApprenticeFileNumber { get; set; }
    public int TradeTypeId { get; set; }
    
    public string TradeName { get; set; }
    
    public bool IsActive { get; set; }
    public bool IsComplete { get; set; }
    
    public string FirstName { get; set; }
    public string? MiddleName { get; set; }
    public string LastName { get; set; }
    
    public string EmailAddress { get; set; }
    
    public string? PreferredName { get; set; }
    
    /// <summary>
    /// Built from the name parts on every read and skipped by System.Text.Json; a blank middle name
    /// gives "First Last" with a single space.
    /// </summary>
    [JsonIgnore] 
    public string FullName { get {
        if (!String.IsNullOrWhiteSpace(MiddleName))
        {
            return $"{FirstName} {MiddleName} {LastName}";
        }
        return $"{FirstName} {LastName}";
    } }
    
    public AddressDto Address { get; set; }
    public PhoneNumberDto PrimaryPhoneNumber { get; set; }
    
    /// <summary>
    /// A read-only alias of PrimaryPhoneNumber; it has no JsonIgnore, so System.Text.Json
    /// serializes it next to PrimaryPhoneNumber.
    /// </summary>
    public PhoneNumberDto Phone
    {
        get { return PrimaryPhoneNumber; }
    }
}
