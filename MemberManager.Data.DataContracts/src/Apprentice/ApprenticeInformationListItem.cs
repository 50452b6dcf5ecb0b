/*
 * A summary row for an apprentice: file and trade, member type and status, registration and
 * apprentice numbers, working and sick state, out-of-work registry place, pre-apprentice file
 * status, scores and current year. Three computed properties turn these fields into display text,
 * and FormattedName builds on FullName.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Apprentice;

public class ApprenticeInformationListItem
{
    public Guid ApprenticeFileId { get; set; }
    public Guid PersonId { get; set; }
    public int TradeTypeId { get; set; }
    public bool IsActive { get; set; }
    public bool IsComplete { get; set; }
    [StringLength(50)]
    public string? ApprenticeshipFileTrade { get; set; }
    /// <summary>
    /// Can be null as well as empty.
    /// </summary>
    public List<ApprenticeFileIdentifier>? OtherApprenticeshipFiles { get; set; }
    [StringLength(40)]
    public string FirstName { get; set; }
    [StringLength(100)]
    public string? MiddleName { get; set; }
    [StringLength(40)]
    public string LastName { get; set; }
    [StringLength(80)]
    public string? PreferredName { get; set; }

    public int? MemberTypeId { get; set; }
    [StringLength(200)]
    public string? MemberType { get; set; }
    public int? MemberStatusTypeId { get; set; }
    [StringLength(200)]
    public string? MemberStatusType { get; set; }
    
    [StringLength(10)]
    public string? RegistrationNumber { get; set; }
    [StringLength(20)]
    public string? ApprenticeNumber { get; set; }
    
    public bool IsWorking { get; set; }
    public bool IsSick { get; set; }
    [StringLength(200)]
    public string? SickList { get; set; }
    public int? OutOfWorkRegistryId { get; set; }
    
    [StringLength(200)]
    public string? OutOfWorkRegistryName { get; set; }
    public int? PositionOnOutOfWorkRegistry { get; set; }
    public int? TotalNumberOnOutOfWorkRegistry { get; set; }
    
    public string? EmailAddress { get; set; }

    public Guid? PreApprenticeFileId { get; set; }
    
    [StringLength(20)]
    public string? PreApprenticeshipFileStatus { get; set; }
    /// <summary>
    /// The scores are nullable, so a missing result stays null instead of becoming zero.
    /// </summary>
    public int? WorksmartScore { get; set; }
    public int? ArisScore { get; set; }
    public int? CurrentApprenticeshipYear { get; set; }

    /// <summary>
    /// Missing values become 0: a null position with a total of 12 shows "0 / 12", and both null
    /// shows "0 / 0".
    /// </summary>
    public string FormattedOutOfWorkRegistryPosition
    {
        get
        {
            return $"{PositionOnOutOfWorkRegistry.GetValueOrDefault()} / {TotalNumberOnOutOfWorkRegistry.GetValueOrDefault()}";
        }
    }
    
    /// <summary>
    /// With a preferred name P and full name F L, it returns "P", two spaces, then F L; a blank
    /// preferred name gives just F L. Trim removes spaces left at the edges by empty name parts.
    /// </summary>
    public string FormattedName
    {
        get
        {
            if (String.IsNullOrWhiteSpace(PreferredName))
            {
                return FullName.Trim();
            }

            return (@$"""{PreferredName}""  " + FullName).Trim();
        }
    }
    
    /// <summary>
    /// The middle name is included only when it is not blank, which keeps single spacing between
    /// the parts.
    /// </summary>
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
}
