using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace MemberManager.Data.DataContracts.Person;

/// <summary>
/// Represents the Data Transfer Object for a Person.
/// </summary>
[SuppressMessage("Roslynator", "RCS0003:Add or remove trailing comma", Justification = "Required to avoid incorrect code refactoring.")]
public class PersonDto : PersonDtoBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PersonDto"/> class.
    /// </summary>
    public PersonDto()
    {
        // Starts Trades empty rather than null; the Has* members still check for null because the
        // setter can assign null later.
        this.Trades = [];
    }

    /// <summary>
    /// Gets or sets the identifier of the person.
    /// </summary>
    public Guid PersonId { get; set; }

    /// <summary>
    /// Gets or sets whether the Person is Quality Control Personnel.
    /// </summary>
    public bool IsQualityControlPersonnel { get; set; }

    /// <summary>
    /// Gets or sets the Person's associated registrant's identifier, if any.
    /// </summary>
    public Guid? AssociatedRegistrantId { get; set; }

    /// <summary>
    /// Gets or sets the member type identifier.
    /// </summary>
    public int? MemberTypeId { get; set; }

    /// <summary>
    /// Gets or sets the member status type identifier.
    /// </summary>
    public int? MemberStatusTypeId { get; set; }

    /// <summary>
    /// Gets or sets the social insurance number.
    /// </summary>
    [StringLength(11)]
    [Display(Name = "Social Insurance #")]
    public string? SocialInsuranceNumber { get; set; }

    /// <summary>
    /// Gets or sets the lodge identifier the person is also a member of.
    /// </summary>
    public Guid? AlsoMemberOfLodgeCompanyId { get; set; }

    /// <summary>
    /// Gets or sets the person identifier from the WQR system.
    /// </summary>
    public int? WqrPersonId { get; set; }

    /// <summary>
    /// Gets or sets the registration number for the registrant / members and apprentices.
    /// </summary>
    [StringLength(10)]
    public string? UnionRegistrationNumber { get; set; }

    /// <summary>
    /// Gets or sets when the person has been a member since.
    /// </summary>
    public DateTimeOffset? MemberSinceDate { get; set; }

    /// <summary>
    /// Gets or sets the identifier of the person's primary trade.
    /// </summary>
    public Guid? PrimaryPersonTradeId { get; set; }

    /// <summary>
    /// Gets or sets the collection of person trades.
    /// </summary>
    public List<PersonTradeDto>? Trades { get; set; }

    /// <summary>
    /// Gets or sets the person's highest welder certification skill.
    /// </summary>
    public string? HighestWelderSkill { get; set; }

    /// <summary>
    /// Gets whether this person has any associated stored documents.
    /// </summary>
    public bool HasAssociatedStoredDocuments { get { return this.AssociatedStoredDocumentIds.Any(); } }

    /// <summary>
    /// Gets whether this person has any trades.
    /// </summary>
    public bool HasTrades { get { return this.Trades is not null && this.Trades.Any(); } }

    /// <summary>
    /// Gets whether this person has a primary trade.
    /// </summary>
    public bool HasPrimaryTrade
    {
        get
        {
            // True only when a trade is flagged primary. Having trades is not enough, and
            // PrimaryPersonTradeId is not consulted.
            return this.PrimaryTrade is not null;
        }
    }

    /// <summary>
    /// Gets whether this person has multiple trades, i.e. do we need to show a primary trade picker.
    /// </summary>
    public bool HasMultipleTrades { get { return this.HasTrades && this.Trades!.Count > 1; } }

    /// <summary>
    /// Gets the person's primary trade, if any.
    /// </summary>
    public PersonTradeDto? PrimaryTrade
    {
        get
        {
            // Guards the null or empty Trades case, so the null-forgiving access below cannot
            // fail.
            if (!this.HasTrades)
            {
                return null;
            }

            // If several trades are flagged primary, the first one in list order wins; if none is
            // flagged, the result is null.
            return this.Trades!.FirstOrDefault(t => t.IsPrimaryTradeForPerson);
        }
    }

    /// <summary>
    /// Gets a list of stored document identifiers linked from this Person record.
    /// </summary>
    public List<Guid> AssociatedStoredDocumentIds
    {
        // Builds a new list on every read, so HasAssociatedStoredDocuments rebuilds it each time
        // and changes to the returned list are not kept.
        get
        {
            // Holds nullable identifiers so trades without a journeyman or red seal document can
            // be gathered first and filtered out afterwards.
            List<Guid?> possibleStoredDocumentIds = [];

            // include the journeyman and red seal documents from the person's trades
            if (this.HasTrades)
            {
                // All journeyman identifiers come before all red seal identifiers; entries are not
                // interleaved per trade.
                possibleStoredDocumentIds.AddRange(this.Trades!.Select(t => t.JourneymanFileStoredDocumentId));
                possibleStoredDocumentIds.AddRange(this.Trades!.Select(t => t.RedSealFileStoredDocumentId));
            }

            // Null identifiers are removed but duplicates stay, so two trades that share a
            // document list its identifier twice.
            return possibleStoredDocumentIds.Where(id => id.HasValue).Select(id => id!.Value).ToList();
        }
    }

    /// <summary>
    /// Gets or sets the member information for this person.
    /// </summary>
    public PersonMemberInfoDto? MemberInfo { get; set; }

    /// <summary>
    /// Gets whether member information was loaded for this person.
    /// </summary>
    public bool HasMemberInfo { get { return this.MemberInfo is not null; } }

    /// <summary>
    /// Gets or sets the initial work division / bracket.
    /// </summary>
    [StringLength(5)]
    public string? InitialWorkDivision { get; set; }

    /// <summary>
    /// Gets or sets the current work division / bracket.
    /// </summary>
    [StringLength(5)]
    public string? CurrentWorkDivision { get; set; }

    /// <summary>
    /// Gets or sets whether the member is opted in to the Manpower Equalization Plan (MEP).
    /// </summary>
    public bool IsMepActive { get; set; }

    /// <summary>
    /// Gets or sets the Manpower Equalization Plan (MEP) number, required when MEP is active.
    /// </summary>
    [StringLength(20)]
    [RequiredIf(nameof(IsMepActive), true, ErrorMessage = "MEP # is required when MEP is active")]
    public string? MepNumber { get; set; }

    /// <summary>
    /// Gets or sets the MEP email address, required when MEP is active.
    /// </summary>
    [EmailAddress]
    [StringLength(256)]
    [RequiredIf(nameof(IsMepActive), true, ErrorMessage = "MEP Email Address is required when MEP is active")]
    public string? MepEmailAddress { get; set; }

    /// <summary>
    /// Gets or sets the apprentice number.
    /// </summary>
    [StringLength(20)]
    [Display(Name = "Apprentice #")]
    public string? ApprenticeNumber { get; set; }

    /// <summary>
    /// Gets or sets whether a Person is an instructor.
    /// </summary>
    public bool IsInstructor { get; set; }

    /// <summary>
    /// Gets or sets whether union dues are waived for an instructor.
    /// </summary>
    public bool IsUnionDuesWaivedForInstructor { get; set; }

    /// <summary>
    /// Gets or sets whether a Person is a qualified job steward.
    /// </summary>
    public bool IsQualifiedJobSteward { get; set; }
}
