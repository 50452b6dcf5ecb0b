/*
 * One problem recorded against a remittance detail line. Issue must be non-empty and at most 400
 * characters.
 */
using System.ComponentModel.DataAnnotations;
namespace MemberManager.Data.DataContracts.Accounting;
public class RemittanceDetailIssueDto : AuditInformationDtoBase
{
    public Guid RemittanceDetailIssueId { get; set; }
    public Guid RemittanceDetailId { get; set; }
    [StringLength(400)]
    [Required(AllowEmptyStrings = false)]
    public string Issue { get; set; }
}
