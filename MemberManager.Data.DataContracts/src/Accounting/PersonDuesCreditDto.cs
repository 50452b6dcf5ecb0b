/*
 * Dues credit transaction record with audit fields from AuditInformationDtoBase. It has the same
 * stored columns as the credit list item, but without the looked-up type name, deposit flag or
 * creator details.
 */
using System.ComponentModel.DataAnnotations;
namespace MemberManager.Data.DataContracts.Accounting;
public class PersonDuesCreditDto : AuditInformationDtoBase
{
    public Guid PersonDuesCreditId { get; set; }
    public Guid PersonId { get; set; }
    public int CreditTransactionTypeId { get; set; }
    public decimal Amount { get; set; }
    public bool IsVoided { get; set; }
    public Guid? ChargeId { get; set; }
    public Guid? InstantlyAppliedCreditId { get; set; }
    [StringLength(400)]
    public string? Comments { get; set; }
}
