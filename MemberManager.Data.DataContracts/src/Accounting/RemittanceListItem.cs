/*
 * List row for a remittance. Unlike RemittanceDto, it refers to the labour agreement id rather
 * than a settings snapshot, and it leaves out the file reference and the derived rejection flag.
 */
using System.ComponentModel.DataAnnotations;
namespace MemberManager.Data.DataContracts.Accounting;
public class RemittanceListItem : AuditInformationDtoBase
{
    public Guid RemittanceId { get; set; }
    public int RemittanceStatusTypeId { get; set; }
    public Guid CompanyId { get; set; }
    public int LabourAgreementId { get; set; }
    public decimal? TotalHoursPaid { get; set; }
    public decimal? TotalHoursWorked { get; set; }
    public decimal? TotalWorkingDues { get; set; }
    public decimal? TotalMonthlyDues { get; set; }
    public decimal? TotalDeathAssessments { get; set; }
    public decimal? TotalInitiationFees { get; set; }
    [StringLength(400)]
    public string? RejectedReason { get; set; }
    public DateOnly PayPeriod { get; set; }
    public bool IsBeingValidated { get; set; }
}
