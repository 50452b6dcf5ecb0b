/*
 * A list row that joins an Aris training record to its event and attendee. It carries the location
 * and time, attendance answers, result, notes, document, and completed and cancelled flags.
 */
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Apprentice;

public class PreApprenticeFileArisTrainingListItem
{
    public Guid PreApprenticeFileId { get; set; }
    public Guid PreApprenticeFileArisTrainingId { get; set; }
    public Guid UnionEventId { get; set; }
    public string? EventLocation { get; set; }
    public DateTimeOffset EventDateTime { get; set; }
    public Guid UnionEventAttendeeId { get; set; }
    public Guid PersonId { get; set; }
    /// <summary>
    /// Both attendance fields are nullable bools, so an unanswered value stays distinct from false.
    /// </summary>
    public bool? IsPlanningToAttendEvent { get; set; }
    public bool? AttendedEvent { get; set; }
    public string? Result { get; set; }
    public string? Notes { get; set; }
    public Guid? StoredDocumentId { get; set; }
    public StoredDocumentDto? StoredDocument { get; set; }

    public bool IsCompleted { get; set; }

    public bool IsCancelled { get; set; }
}
