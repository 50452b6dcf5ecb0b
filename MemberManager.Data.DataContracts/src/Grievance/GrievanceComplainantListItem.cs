/*
 * Read-only list row for one complainant on one grievance. It joins the person's name fields from
 * the base with the grievance number and status, the employer and worksite names, employment dates
 * and monetary amounts. StringLength caps the text columns, and IsLinkedToOtherGrievances flags
 * whether the grievance is linked to others.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Grievance;

public class GrievanceComplainantListItem : PersonWithFullNameBase
{
    public Guid GrievanceId { get; set; }

    [StringLength(14)]
    public string? GrievanceNumber { get; set; }

    public int GrievanceStatusTypeId { get; set; }

    [StringLength(200)]
    public string? GrievanceStatusType { get; set; }

    public DateOnly? IncidentStartDate { get; set; }

    public DateOnly? IncidentEndDate { get; set; }

    public Guid EmployerId { get; set; }

    [StringLength(100)]
    public string? EmployerName { get; set; }

    public int WorksiteId { get; set; }

    [StringLength(200)]
    public string? WorksiteName { get; set; }
    
    /// <summary>
    /// Nullable, so a row can describe a grievance with no complainant record.
    /// </summary>
    public Guid? GrievanceComplainantId { get; set; }

    public Guid? JobRequestDispatchId { get; set; }

    public Guid? PersonId { get; set; }

    [StringLength(80)]
    public string? PreferredName { get; set; }
    
    public DateOnly? StartDate { get; set; }

    public DateOnly? TerminationNoticeDate { get; set; }

    public DateOnly? TerminationEffectiveDate { get; set; }

    public DateOnly? NotificationDate { get; set; }

    /// <summary>
    /// The three amounts are non-nullable here, unlike the nullable amounts on
    /// GrievanceComplainantDto; TotalAmount is stored as its own value and is not computed in this
    /// class.
    /// </summary>
    public decimal PrincipalAmount { get; set; }

    public decimal PenaltyAmount { get; set; }

    public decimal TotalAmount { get; set; }

    public bool IsLinkedToOtherGrievances { get; set; }

}
