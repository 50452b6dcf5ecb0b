/*
 * Row for listing a person's death assessment credit transactions. It holds the transaction type
 * and amount, a void flag, and links to a charge or an instantly applied credit, plus creator
 * audit fields; the person's name fields come from PersonWithFullNameBase.
 */
using System.ComponentModel.DataAnnotations;
namespace MemberManager.Data.DataContracts.Accounting;
public class PersonDeathAssessmentCreditListItem : PersonWithFullNameBase
{
    public Guid PersonDeathAssessmentCreditId { get; set; }
    public Guid PersonId { get; set; }
    public int CreditTransactionTypeId { get; set; }
    [StringLength(200)]
    public string? CreditTransactionType { get; set; }
    /// <summary>
    /// Nullable, so a test such as == true treats a missing value the same as false.
    /// </summary>
    public bool? IsDepositType { get; set; }
    public decimal Amount { get; set; }
    public bool IsVoided { get; set; }
    public Guid? ChargeId { get; set; }
    public Guid? InstantlyAppliedCreditId { get; set; }
    [StringLength(400)]
    public string? Comments { get; set; }
    public DateTimeOffset CreatedOn { get; set; }
    [StringLength(200)]
    public string CreatedBy { get; set; }
    [StringLength(50)]
    public string CreatorTenantId { get; set; }
}
