/*
 * Shows one attendee row for a union event, with the person's name, attendance answers, excuse
 * type, notes and an optional stored document.
 */
using System;
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;
using MemberManager.Common.Annotations;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Events;

public class UnionEventAttendeeListItem
{
    public Guid UnionEventAttendeeId { get; set; }

    /// <summary>
    /// The ids are non-nullable, so a missing value arrives as Guid.Empty rather than null.
    /// </summary>
    [Display(Name = "Union Event")]
    [GuidRequired]
    public Guid UnionEventId { get; set; }

    [Display(Name = "Person")]
    [GuidRequired]
    public Guid PersonId { get; set; }

    public string FirstName { get; set; }

    public string LastName { get; set; }

    [JsonIgnore]
    public string FullName => $"{FirstName} {LastName}".Trim();

    public bool? IsPlanningToAttendEvent { get; set; }

    public bool? AttendedEvent { get; set; }

    public int? UnionEventExcuseTypeId { get; set; }

    [StringLength(400)]
    public string Notes { get; set; }

    public Guid? StoredDocumentId { get; set; }

    [ValidateComplexType]
    public StoredDocumentDto StoredDocument { get; set; }
}
