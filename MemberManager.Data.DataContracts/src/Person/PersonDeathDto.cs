using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person;

/// <summary>
/// Represents the Data Transfer Object for a Person Death record.
/// </summary>
public class PersonDeathDto : AuditInformationDtoBase 
{
    /// <summary>
    /// Gets or sets the identifier for the person death record.
    /// </summary>
    public Guid PersonDeathId { get; set; }

    /// <summary>
    /// Gets or sets the identifier for the associated person.
    /// </summary>
    [GuidRequired]
    public Guid PersonId { get; set; }

    /// <summary>
    /// Gets or sets the date the member died.
    /// </summary>
    [Required]
    [Display(Name = "Death Date")]
    public DateOnly? DeathDate { get; set; }

    /// <summary>
    /// Gets or sets the death number.
    /// </summary>
    public int DeathNumber { get; set; }

    /// <summary>
    /// Gets or sets the cause of death.
    /// </summary>
    [StringLength(400)]
    public string? CauseOfDeath { get; set; }

    /// <summary>
    /// Gets or sets the date the initial cheque requisition was sent.
    /// </summary>
    public DateOnly? InitialChequeRequisitionSentDate { get; set; }

    /// <summary>
    /// Gets or sets the date the final cheque requisition was sent.
    /// </summary>
    public DateOnly? FinalChequeRequisitionSentDate { get; set; }

    /// <summary>
    /// Gets or sets the union activity record created for the death.
    /// </summary>
    public Guid? PersonUnionActivityId { get; set; }

    /// <summary>
    /// Gets or sets whether externals were authorized by the family to be informed about the death.
    /// </summary>
    /// <remarks>
    /// Not all families want external parties to be informed about a death.
    /// </remarks>
    public bool IsExternalAnnouncementAuthorized { get; set; }

    /// <summary>
    /// Gets or sets the details of who the external announcement was authorized by (family member contact details, description, etc.)
    /// </summary>
    [StringLength(200)]
    public string? ExternalAnnouncementAuthorizedBy { get; set; }

    /// <summary>
    /// Gets or sets whether the external announcement has been made.
    /// </summary>
    public bool HasExternalAnnouncementBeenMade { get; set; }

    /// <summary>
    /// Gets or sets the date the external announcement was made.
    /// </summary>
    public DateOnly? ExternalAnnouncementDate { get; set; }

    /// <summary>
    /// Gets or sets whether internals were authorized by the family to be informed about the death.
    /// </summary>
    /// <remarks>
    /// Not all families want the union to alert other union members of the death.
    /// </remarks>
    public bool IsInternalAnnouncementAuthorized { get; set; }

    /// <summary>
    /// Gets or sets whether the internal announcement has been made.
    /// </summary>
    public bool HasInternalAnnouncementBeenMade { get; set; }

    /// <summary>
    /// Gets or sets the date the internal announcement was made.
    /// </summary>
    public DateOnly? InternalAnnouncementDate { get; set; }

    /// <summary>
    /// Gets or sets comments about the funeral arrangements from the family.
    /// </summary>
    [StringLength(1000)]
    public string? FuneralArrangementComments { get; set; }
}
