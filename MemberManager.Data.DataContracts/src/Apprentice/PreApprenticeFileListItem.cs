/*
 * A pre-apprentice file row for lists and person business cards, with status, name parts, contact
 * details, member type and status, registration number and primary trade. Several computed
 * properties derive the name forms, phone alias and active state from these fields.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Apprentice;

public class PreApprenticeFileListItem : AuditInformationDtoBase, IPersonBusinessCard
{
    public Guid PreApprenticeFileId { get; set; }
    public Guid PersonId { get; set; }
    public string FileStatus { get; set; }
    public string EmailAddress { get; set; }
    
    public string FirstName { get; set; }
    public string? MiddleName { get; set; }
    public string LastName { get; set; }
    public string? PreferredName { get; set; }
    
    public PhoneNumberDto? PrimaryPhoneNumber { get; set; }

    public int? MemberTypeId { get; set; }
    [StringLength(200)]
    public string? MemberType { get; set; }
    public int? MemberStatusTypeId { get; set; }
    [StringLength(200)]
    public string? MemberStatusType { get; set; }
    
    public string? RegistrationNumber { get; set; }
    
    public string? PrimaryTradeClassificationName { get; set; }

    /// <summary>
    /// These JsonIgnore attributes come from Newtonsoft.Json, so only that serializer skips the
    /// computed properties. This combined name leaves out the middle name, unlike FullName.
    /// </summary>
    [JsonIgnore]
    public string FirstAndLastName => FirstName + " " + LastName;
    
    [JsonIgnore]
    public string FullName
    {
        get
        {
            if (!String.IsNullOrWhiteSpace(MiddleName))
            {
                return $"{FirstName} {MiddleName} {LastName}";
            }
            
            return $"{FirstName} {LastName}";
        }
    }
    
    /// <summary>
    /// A read-only alias of PrimaryPhoneNumber.
    /// </summary>
    [JsonIgnore]
    public PhoneNumberDto? Phone { get { return PrimaryPhoneNumber; } }
    
    /// <summary>
    /// Returns the negation of the same closed-state test that PreApprenticeFileDto.IsClosed
    /// applies to FileStatus.
    /// </summary>
    [JsonIgnore]
    public bool IsActive => !PreApprenticeFileConstants.FileStatus.IsClosedState(this.FileStatus);
}
