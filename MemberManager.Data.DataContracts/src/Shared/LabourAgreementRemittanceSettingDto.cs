/*
 * Holds one remittance line of a labour agreement settings snapshot: the remittance item type it
 * applies, an optional hourly rate, GST and gross-dues percentages limited to 0–100, and a
 * non-negative report sort order. Audit fields come from the base.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Shared;

public class LabourAgreementRemittanceSettingDto : AuditInformationDtoBase
{
    public int LabourAgreementRemittanceSettingId { get; set; }

    /// <summary>
    /// Nullable, so a value that was never chosen fails Required instead of passing as 0.
    /// </summary>
    [Display(Name = "Labour Agreement Setting Snapshot"), Required]
    public int? LabourAgreementSettingsSnapshotId { get; set; }

    [Display(Name = "Remittance Item Type"), Required]
    public int? RemittanceItemTypeId { get; set; }

    [Display(Name = "Rate / hr")]
    public decimal? RatePerHour { get; set; }

    [Display(Name = "GST %"), Range(0, 100)]
    public decimal? GstPercentage { get; set; }

    [Display(Name = "% Gross Working Dues"), Range(0, 100)]
    public decimal? PercentageOfGrossWorkingDues { get; set; }

    [Display(Name = "Reporting Sort Order"), Range(0, int.MaxValue, ErrorMessage = "Reporting Sort Order be be 0 or greater")]
    public int ReportingSortOrder { get; set; }

    public bool IsActive { get; set; }
}
