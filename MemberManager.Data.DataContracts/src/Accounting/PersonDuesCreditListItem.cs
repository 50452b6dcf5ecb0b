/*
 * Row for listing a person's dues credit transactions, with type, amount, void flag, links to a
 * charge or an instantly applied credit, and creator audit fields.
 */
using System.ComponentModel.DataAnnotations;
namespace MemberManager.Data.DataContracts.Accounting;
public class PersonDuesCreditListItem : PersonWithFullNameBase
{
    public Guid PersonDuesCreditId { get; set; }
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
