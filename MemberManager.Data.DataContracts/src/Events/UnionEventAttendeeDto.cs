/*
 * Records one person's link to a union event: intent to attend, actual attendance, an optional
 * excuse type, notes, a comment and an optional stored document.
 */
using System;
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Events;

public class UnionEventAttendeeDto : AuditInformationDtoBase
{
    public Guid UnionEventAttendeeId { get; set; }

    [Display(Name = "Union Event")]
    [GuidRequired(ErrorMessage = "Please select an event")]
    public Guid? UnionEventId { get; set; }
    
    [Display(Name = "Person")]
    [GuidRequired(ErrorMessage = "The person is required")]
    public Guid? PersonId { get; set; }

    /// <summary>
    /// Both attendance flags are nullable, so an unanswered value stays distinct from false.
    /// </summary>
    public bool? IsPlanningToAttendEvent { get; set; }

    public bool? AttendedEvent { get; set; }

    public int? UnionEventExcuseTypeId { get; set; }

    [StringLength(400)]
    public string Notes { get; set; }

    public Guid? StoredDocumentId { get; set; }

    /// <summary>
    /// When a document is attached, its own fields are validated too.
    /// </summary>
    [ValidateComplexType]
    public StoredDocumentDto StoredDocument { get; set; }

    [StringLength(400)]
    public string Comment { get; set; }
}
