/*
 * Carries a manually entered communication log entry: its type, the record it belongs to, a date,
 * required notes and an optional stored document.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Audit;

public class ManualCommunicationLogEntryDto : AuditInformationDtoBase
{
    public Guid ManualCommunicationLogEntryId { get; set; }

    [Required]
    [Display(Name = "Communication Log Item Type")]
    public int? CommunicationLogEntryTypeId { get; set; }

    public Guid LogItemRecordId { get; set; }

    [Required]
    [Display(Name = "Log Item Date")]
    public DateTimeOffset? LogItemDate { get; set; }

    /// <summary>
    /// Required rejects null and empty notes, and StringLength rejects anything over 4000
    /// characters.
    /// </summary>
    [Required]
    [StringLength(4000)]
    [Display(Name = "Notes")]
    public string LogItemNotes { get; set; }

    public Guid? StoredDocumentId { get; set; }
    public StoredDocumentDto StoredDocument { get; set; }
}
