/*
 * Uploaded remittance with status, company, settings snapshot, pay period, and totals per
 * category. BinaryFileStorageProviderResourceId is the storage id of the uploaded file; validation
 * requires it to be non-empty even though its type allows null.
 */
using System.ComponentModel.DataAnnotations;
namespace MemberManager.Data.DataContracts.Accounting;
/// <summary>
/// This is the remittance file uploaded from the company
/// </summary>
public class RemittanceDto : AuditInformationDtoBase
{
    public Guid RemittanceId { get; set; }
    public int RemittanceStatusTypeId { get; set; }
    public Guid CompanyId { get; set; }
    public int LabourAgreementSettingsSnapshotId { get; set; }
    public decimal? TotalHoursPaid { get; set; }
    public decimal? TotalHoursWorked { get; set; }
    public decimal? TotalWorkingDues { get; set; }
    public decimal? TotalMonthlyDues { get; set; }
    public decimal? TotalDeathAssessments { get; set; }
    public decimal? TotalInitiationFees { get; set; }
    [StringLength(400)]
    public string? RejectedReason { get; set; }
    [StringLength(256)]
    [Required(AllowEmptyStrings = false)]
    public string? BinaryFileStorageProviderResourceId { get; set; }
    public DateOnly PayPeriod { get; set; }
    public bool IsBeingValidated { get; set; }
    /// <summary>
    /// True only when the reason has text other than whitespace, so a blank reason does not count
    /// as a rejection.
    /// </summary>
    public bool HasRejectedReason { get => !string.IsNullOrWhiteSpace(this.RejectedReason); }
}
