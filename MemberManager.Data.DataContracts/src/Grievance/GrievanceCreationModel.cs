/*
 * Input for opening a new grievance, holding only the fields needed at creation, each checked by
 * data annotations. Every member is nullable, so an empty form can bind, while Required and
 * GuidRequired reject unset values; the display names appear in the error messages.
 */
using System.ComponentModel.DataAnnotations;

using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Grievance;

public class GrievanceCreationModel
{
    [GuidRequired]
    [Display(Name = "Primary Business Representative")]
    public Guid? PrimaryBusinessRepresentativeId { get; set; }

    /// <summary>
    /// AllowEmptyStrings = false makes an empty string fail Required, not only null.
    /// </summary>
    [StringLength(200)]
    [Required(AllowEmptyStrings = false)]
    public string? Topic { get; set; }

    [Required]
    [Display(Name = "Start Date of Incident")]
    public DateOnly? IncidentStartDate { get; set; }

    /// <summary>
    /// Compared against IncidentStartDate, so an end of 3 March with a start of 5 March fails,
    /// while equal dates pass.
    /// </summary>
    [Required]
    [Display(Name = "End Date of Incident")]
    [DateTimeEqualOrLaterThanOtherDateTime(nameof(IncidentStartDate), OtherPropertyDisplayName = "Start Date of Incident")]
    public DateOnly? IncidentEndDate { get; set; }

    [GuidRequired]
    [Display(Name = "Primary Company Contact")]
    public Guid? PrimaryCompanyContactId { get; set; }

    [GuidRequired]
    [Display(Name = "Company")]
    public Guid? CompanyId { get; set; }

    [Required]
    [Display(Name = "Worksite")]
    public int? WorksiteId { get; set; }

    [Required]
    [Display(Name = "Grievance Type")]
    public int? GrievanceTypeId { get; set; }

    [Required]
    [Display(Name = "Labour Agreement")]
    public int? LabourAgreementId { get; set; }
}
