using MemberManager.Common;
using MemberManager.Common.Annotations;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
namespace MemberManager.Data.DataContracts.Person;

/// <summary>
/// Data Transfer Object for a membership file / application that could be new, or involve a Transfer In or Reinstatement.
/// </summary>
public class MembershipFileDto : AuditInformationDtoBase
{
    /// <summary>
    /// Gets or sets the identifier of the Membership File.
    /// </summary>
    [SuppressMessage("Roslynator", "RCS0056:A line is too long", Justification = "Long attributes for display names")]
    public Guid MembershipFileId { get; set; }

    /// <summary>
    /// Gets or sets the identifier for the Person being registered.
    /// </summary>
    [GuidRequired]
    public Guid PersonId { get; set; }

    /// <summary>
    /// Gets or sets the current status of the file.
    /// </summary>
    [StringLength(20)]
    public string FileStatus { get; set; }

    /// <summary>
    /// Gets or sets the file type.
    /// </summary>
    [StringLength(50)]
    public string FileType { get; set; }

    /// <summary>
    /// Gets or sets whether a Registrant is continuing their previous years of service rather than starting a new period of service.
    /// </summary>
    public bool IsContinuingPreviousYearsOfService { get; set; }

    /// <summary>
    /// Gets or sets the temporary registration number assigned to the person for this file.
    /// </summary>
    [StringLength(10)]
    [Display(Name = "Temporary Reg #")]
    public string? TemporaryRegistrationNumber { get; set; }

    /// <summary>
    /// Gets or sets the official registration number assigned to the person if their membership file has been approved.
    /// </summary>
    [StringLength(10)]
    [Display(Name = "Official Reg #")]
    public string? OfficialRegistrationNumber { get; set; }

    /// <summary>
    /// Gets or sets the date the application was sent to the member.
    /// </summary>
    [Display(Name = "Application Sent to Member")]
    public DateOnly? ApplicationSentToMemberDate { get; set; }

    /// <summary>
    /// Gets or sets the date the application was received back from the member.
    /// </summary>
    [DateTimeEqualOrLaterThanOtherDateTime(nameof(ApplicationSentToMemberDate))]
    [Display(Name = "Application Received")]
    public DateOnly? ApplicationReceivedDate { get; set; }

    /// <summary>
    /// Gets or sets the start date for tracking employment / dispatch for this record.
    /// </summary>
    [RequiredIfOtherPropertyHasValue(nameof(TrackEmploymentEndDate))]
    [Display(Name = "Track Employment From")]
    public DateOnly? TrackEmploymentStartDate { get; set; }

    /// <summary>
    /// Gets or sets the end date for tracking employment / dispatch for this record.
    /// </summary>
    /// <remarks>
    /// Requires the TrackEmploymentStartDate field to also be filled out if this value is filled out.
    /// </remarks>
    [RequiredIfOtherPropertyHasValue(nameof(TrackEmploymentStartDate))]
    [DateTimeLaterThanOtherDateTime(nameof(TrackEmploymentStartDate))]
    [Display(Name = "Track Employment To")]
    public DateOnly? TrackEmploymentEndDate { get; set; }

    /// <summary>
    /// Gets or sets the date the request for the transfer card was sent.
    /// </summary>
    [Display(Name = "Request for Transfer Card Sent")]
    public DateOnly? RequestForTransferCardSentDate { get; set; }

    /// <summary>
    /// Gets or sets the date the transfer card was received.
    /// </summary>
    [DateTimeEqualOrLaterThanOtherDateTime(nameof(RequestForTransferCardSentDate))]
    [Display(Name = "Transfer Card Received")]
    public DateOnly? TransferCardReceivedDate { get; set; }

    /// <summary>
    /// Gets or sets the identifier for the Lodge the transfer is coming from.
    /// </summary>
    [RequiredIf(nameof(FileType), "Transfer In")]
    [Display(Name = "Transferring From Lodge")]
    public Guid? TransferringFromLodgeCompanyId { get; set; }

    /// <summary>
    /// Gets or sets whether a government photo ID (e.g. passport, driver's license, etc) was submitted and verified to confirm identity.
    /// </summary>
    [Display(Name = "Government Photo Verified")]
    public bool IsGovernmentPhotoVerified { get; set; }

    /// <summary>
    /// Gets or sets the document number of the government photo ID, such as passport number, driver's license number, etc.
    /// </summary>
    [StringLength(30)]
    [Display(Name = "Government Photo Document #")]
    [RequiredIf(nameof(IsGovernmentPhotoVerified), true)]
    public string? GovernmentPhotoDocumentNumber { get; set; }

    /// <summary>
    /// Gets or sets whether a proof of residence was submitted and verified.
    /// </summary>
    public bool IsProofOfResidenceVerified { get; set; }

    /// <summary>
    /// Gets or sets whether the initiation fee has been paid.
    /// </summary>
    public bool IsInitiationFeePaid { get; set; }

    /// <summary>
    /// Gets or sets whether all of the job reports have been received.
    /// </summary>
    public bool IsJobReportsComplete { get; set; }

    /// <summary>
    /// Gets or sets notes for the membership file.
    /// </summary>
    [StringLength(1000)]
    public string? Notes { get; set; }

    /// <summary>
    /// Gets or sets the identifier for the membership application document.
    /// </summary>
    public Guid? MembershipApplicationStoredDocumentId { get; set; }

    /// <summary>
    /// Gets or sets the stored membership application document.
    /// </summary>
    [ValidateComplexType]
    public StoredDocumentDto? MembershipApplicationStoredDocument { get; set; }

    /// <summary>
    /// Gets or sets the identifier for the government photo document.
    /// </summary>
    public Guid? GovernmentPhotoStoredDocumentId { get; set; }

    /// <summary>
    /// Gets or sets the stored government photo document.
    /// </summary>
    [ValidateComplexType]
    public StoredDocumentDto? GovernmentPhotoStoredDocument { get; set; }

    /// <summary>
    /// Gets or sets the identifier for the proof of residence document.
    /// </summary>
    public Guid? ProofOfResidenceStoredDocumentId { get; set; }

    /// <summary>
    /// Gets or sets the stored proof of residence document.
    /// </summary>
    [ValidateComplexType]
    public StoredDocumentDto? ProofOfResidenceStoredDocument { get; set; }

    /// <summary>
    /// Gets or sets the identifier for the transfer card document.
    /// </summary>
    public Guid? TransferCardStoredDocumentId { get; set; }

    /// <summary>
    /// Gets or sets the stored transfer card document.
    /// </summary>
    [ValidateComplexType]
    public StoredDocumentDto? TransferCardStoredDocument { get; set; }

    /// <summary>
    /// Gets or sets the identifier of the union activity record that was created during the approval process, if approved.
    /// </summary>
    public Guid? PersonUnionActivityId { get; set; }

    /// <summary>
    /// Gets or sets the month that dues should start being recorded for the person.
    /// </summary>
    public DateOnly? StartingDuesMonth { get; set; }

    /// <summary>
    /// Gets or sets the death assessment number to start with when applicable.
    /// </summary>
    public int? StartingDeathAssessmentNumber { get; set; }

    /// <summary>
    /// Gets or sets the business representative that approved the reinstatement request.
    /// </summary>
    public Guid? ReinstatementApprovedByBusinessRepresentativeId { get; set; }

    /// <summary>
    /// Builds a list of the documents attached to this file.
    /// </summary>
    /// <returns>
    /// A dictionary of stored document identifiers to a tuple describing the document name and the stored document information.
    /// </returns>
    public Dictionary<Guid, Tuple<string, StoredDocumentDto>> GetDocumentDictionary()
    {
        // Always returns a new dictionary, so callers can add to or iterate it without touching
        // the file; an empty result means no document pair is complete.
        Dictionary<Guid, Tuple<string, StoredDocumentDto>> result = [];

        // Short-circuits with the same test HasDocuments applies per slot, so the four checks
        // below only run when at least one identifier and document pair is present.
        if (!HasDocuments)
        {
            return result;
        }

        // Both the identifier and the loaded document must be set; an identifier without its DTO,
        // or a DTO without its identifier, is left out rather than added with a null value.
        if (this.MembershipApplicationStoredDocumentId.HasValue && this.MembershipApplicationStoredDocument is not null)
        {
            // Add throws if the key already exists, so two slots that point at the same stored
            // document identifier make this method fail instead of keeping one entry.
            result.Add(this.MembershipApplicationStoredDocumentId.Value, Tuple.Create("Membership Application", this.MembershipApplicationStoredDocument));
        }

        // The government photo is included whenever both halves are present, whatever
        // IsGovernmentPhotoVerified says.
        if (this.GovernmentPhotoStoredDocumentId.HasValue && this.GovernmentPhotoStoredDocument is not null)
        {
            result.Add(this.GovernmentPhotoStoredDocumentId.Value, Tuple.Create("Government Photo", this.GovernmentPhotoStoredDocument));
        }

        // The proof of residence is included whenever both halves are present, even for a file
        // type where IsProofOfResidenceUsed is false.
        if (this.ProofOfResidenceStoredDocumentId.HasValue && this.ProofOfResidenceStoredDocument is not null)
        {
            result.Add(this.ProofOfResidenceStoredDocumentId.Value, Tuple.Create("Proof of Residence", this.ProofOfResidenceStoredDocument));
        }

        // The transfer card is added regardless of FileType, so a file that stopped being
        // "Transfer In" still lists a card it already holds.
        if (this.TransferCardStoredDocumentId.HasValue && this.TransferCardStoredDocument is not null)
        {
            // The display labels here are fixed strings, and they are the only names the caller
            // receives for each document.
            result.Add(this.TransferCardStoredDocumentId.Value, Tuple.Create("Transfer Card", this.TransferCardStoredDocument));
        }

        // Entries are added in a fixed order: application, photo, residence, then transfer card.
        return result;
    }

    /// <summary>
    /// Gets whether any documents are attached to this file.
    /// </summary>
    [JsonIgnore]
    public bool HasDocuments =>
        (this.MembershipApplicationStoredDocumentId.HasValue && this.MembershipApplicationStoredDocument is not null) ||
        (this.GovernmentPhotoStoredDocumentId.HasValue && this.GovernmentPhotoStoredDocument is not null) ||
        (this.ProofOfResidenceStoredDocumentId.HasValue && this.ProofOfResidenceStoredDocument is not null) ||
        (this.TransferCardStoredDocumentId.HasValue && this.TransferCardStoredDocument is not null);

    /// <summary>
    /// Gets whether the Membership Application field is used by this file type.
    /// </summary>
    [JsonIgnore]
    public bool IsMembershipApplicationDocumentUsed => !string.IsNullOrWhiteSpace(this.FileType);

    /// <summary>
    /// Gets whether the Government Photo field is used by this file type.
    /// </summary>
    [JsonIgnore]
    public bool IsGovernmentPhotoUsed => !string.IsNullOrWhiteSpace(this.FileType);

    /// <summary>
    /// Gets whether the current file type is for reinstatement.
    /// </summary>
    [JsonIgnore]
    public bool IsReinstatement => this.FileType == "Reinstatement";

    /// <summary>
    /// Gets whether the current file type is for transferring in.
    /// </summary>
    [JsonIgnore]
    public bool IsTransferIn => this.FileType == "Transfer In";

    /// <summary>
    /// Gets whether the Job Reports field is used by this file type.
    /// </summary>
    [JsonIgnore]
    public bool IsJobReportsUsed => new List<string> { "Apprentice Membership", "Field Membership", "Reinstatement" }.Contains(this.FileType);

    /// <summary>
    /// Gets whether the Initiation Fees field is used by this file type.
    /// </summary>
    [JsonIgnore]
    public bool IsInitiationFeesUsed => new List<string> { "Apprentice Membership", "Field Membership", "Shop Membership" }.Contains(this.FileType);

    /// <summary>
    /// Gets whether the Proof of Residence field is used by this file type.
    /// </summary>
    [JsonIgnore]
    public bool IsProofOfResidenceUsed => new List<string> { "Field Membership", "Apprentice Membership", "Shop Membership", "Transfer In", "Reinstatement" }.Contains(this.FileType);
}
