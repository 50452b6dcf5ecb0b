/*
 * Flat record pairing one person with one union event they are listed against. It carries the
 * event's title, time, mandatory and cancelled status next to that person's planned and actual
 * attendance, excuse type, notes and an optional stored document, plus the audit fields inherited
 * from the base.
 */
using System.ComponentModel.DataAnnotations;

using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Events;

public class PersonUnionEventAttendanceListItem : AuditInformationDtoBase
{
    public Guid PersonId { get; set; }

    public Guid UnionEventAttendeeId { get; set; }

    public Guid UnionEventId { get; set; }

    public int UnionEventTypeId { get; set; }

    public string EventTitle { get; set; }

    public DateTimeOffset EventDateTime { get; set; }

    public bool IsMandatory { get; set; }

    public bool IsCancelled { get; set; }

    /// <summary>
    /// Both attendance answers are nullable, so an unanswered response stays distinct from an
    /// explicit false.
    /// </summary>
    public bool? IsPlanningToAttendEvent { get; set; }

    public bool? AttendedEvent { get; set; }

    public int? UnionEventExcuseTypeId { get; set; }

    [StringLength(400)]
    public string? Notes { get; set; }

    public Guid? StoredDocumentId { get; set; }

    public StoredDocumentDto? StoredDocument { get; set; }
}
