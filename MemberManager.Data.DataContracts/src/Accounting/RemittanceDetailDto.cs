/*
 * One employee line of a remittance. It holds the name and masked social insurance number as
 * supplied, hours paid and worked, and amounts per fee category, plus the issues recorded against
 * it.
 */
using System.ComponentModel.DataAnnotations;
namespace MemberManager.Data.DataContracts.Accounting;
public class RemittanceDetailDto : AuditInformationDtoBase
{
    public Guid RemittanceDetailId { get; set; }
    public Guid RemittanceId { get; set; }
    /// <summary>
    /// Null when the line is not linked to a person record.
    /// </summary>
    public Guid? PersonId { get; set; }
    [StringLength(11)]
    public string RemittanceProvidedSocialInsuranceNumberMasked { get; set; }
    [StringLength(400)]
    public string RemittanceProvidedName { get; set; }
    public decimal TotalHoursPaid { get; set; }
    public decimal TotalHoursWorked { get; set; }
    public decimal WorkingDuesAmount { get; set; }
    public decimal MonthlyUnionDuesAmount { get; set; }
    public decimal DeathAssessmentsAmount { get; set; }
    public decimal InitiationFeesAmount { get; set; }
    public List<RemittanceDetailIssueDto> Issues { get; set; } = [];
}
