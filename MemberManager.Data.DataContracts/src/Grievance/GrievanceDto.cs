using System.ComponentModel.DataAnnotations;

using MemberManager.Common;
using MemberManager.Common.Annotations;
using MemberManager.Data.DataContracts.Company;

#nullable disable

namespace MemberManager.Data.DataContracts.Grievance;

/// <summary>
/// Full grievance record.
/// </summary>
public class GrievanceDto
{
    public Guid GrievanceId { get; set; }

    /// <summary>
    /// Has no validation, so a new record may leave it unset.
    /// </summary>
    public string GrievanceNumber { get; set; }

    [StringLength(200)]
    [Required(AllowEmptyStrings = false)]
    public string Topic { get; set; }

    public bool IsAccessRestricted { get; set; }

    [Required]
    [Display(Name = "Start Date of Incident")]
    public DateOnly? IncidentStartDate { get; set; }

    [Required]
    [Display(Name = "End Date of Incident")]
    [DateTimeEqualOrLaterThanOtherDateTime(nameof(IncidentStartDate), OtherPropertyDisplayName = "Start Date of Incident")]
    public DateOnly? IncidentEndDate { get; set; }

    [StringLength(4000)]
    public string StatementOfGrievance { get; set; }
    [StringLength(4000)]
    public string Remedies { get; set; }
    [StringLength(4000)]
    [Display(Name = "List of Violations")]
    public string ListOfViolations { get; set; }

    /// <summary>
    /// This is only included on retrieval, not required on create or update.
    /// </summary>
    public StaffWorkerDto GrievanceReviewedBy { get; set; }

    /// <summary>
    /// This object is generated when the grievance is created, and updated along the way until it is fully concluded.
    /// It should be set when the grievance is retrieved, and returned on result of save.
    /// When creating or updating a grievance with a PATCH, this object is not submitted.
    /// </summary>
    public GrievanceLifecycleDto Lifecycle { get; set; }

    [GuidRequired]
    [Display(Name = "Company")]
    public Guid CompanyId { get; set; }

    [Required]
    [Display(Name = "Worksite")]
    public int? WorksiteId { get; set; }

    /// <summary>
    /// Plain int with no Required; the status is not entered through this model.
    /// </summary>
    public int GrievanceStatusTypeId { get; set; }

    [Required]
    [Display(Name = "Grievance Type")]
    public int? GrievanceTypeId { get; set; }

    /// <summary>
    /// Bound to a labour agreement settings snapshot, where the creation model takes a labour
    /// agreement id.
    /// </summary>
    [Required]
    [Display(Name = "Labour Agreement")]
    public int? LabourAgreementSettingsSnapshotId { get; set; }

    /// <summary>
    /// Output stays readable in logs when the number is still null.
    /// </summary>
    public override string ToString()
    {
        return $"(Grievance # {this.GrievanceNumber ?? "Unknown"})";
    }
}
