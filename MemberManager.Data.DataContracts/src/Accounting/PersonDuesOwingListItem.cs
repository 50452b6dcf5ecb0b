/*
 * Row for one union dues charge a person owes for a pay period. It fills IInvoiceDisplayItem by
 * mapping IsPaidInFull to IsDuesPaidInFull and RecordCreationDate to DuesOwingCreatedOn. Besides
 * the main payment it records a separate shortfall payer, amount and date. Its waiver members
 * follow the same rules as the death assessment owing row.
 */
using System.ComponentModel.DataAnnotations;
namespace MemberManager.Data.DataContracts.Accounting;
public class PersonDuesOwingListItem : IInvoiceDisplayItem
{
    public Guid PersonDuesOwingId { get; set; }
    public Guid PersonId { get; set; }
    public DateOnly PayPeriod { get; set; }
    public DateTimeOffset DuesOwingCreatedOn { get; set; }
    [StringLength(10)]
    public string FieldOrShop { get; set; }
    public decimal Rate { get; set; }
    [StringLength(20)]
    public string TradeClassificationLevel { get; set; }
    public Guid? PersonDuesCreditId { get; set; }
    [StringLength(100)]
    public string? Payer { get; set; }
    public decimal? AmountPaid { get; set; }
    public DateOnly? DatePaid { get; set; }
    [StringLength(10)]
    public string? ShortfallPayer { get; set; }
    public decimal? ShortfallAmount { get; set; }
    public DateOnly? ShortfallAmountDatePaid { get; set; }
    public bool IsDuesPaidInFull { get; set; }
    public int? UnionFeesWaiveReasonId { get; set; }
    [StringLength(200)]
    public string? UnionFeesWaiveReason { get; set; }
    [StringLength(400)]
    public string? OtherUnionFeesWaiveReason { get; set; }
    [StringLength(200)]
    public string? WaivedBy { get; set; }
    public DateTimeOffset? WaivedDate { get; set; }
    /// <summary>
    /// Waived when a reason id is set or the other reason is non-blank. Otherwise WaivedDate alone
    /// decides, so a date with no reason still counts as waived, and no reason with no date does
    /// not.
    /// </summary>
    public bool IsWaived
    {
        get
        {
            if (this.UnionFeesWaiveReasonId is null && string.IsNullOrWhiteSpace(this.OtherUnionFeesWaiveReason))
            {
                return this.WaivedDate is not null;
            }
            return true;
        }
    }
    public bool IsPaidInFull { get => this.IsDuesPaidInFull; }
    /// <summary>
    /// Prefers non-blank free text over the lookup reason name; otherwise returns
    /// UnionFeesWaiveReason, which may be null.
    /// </summary>
    public string? ResolveWaivedReason()
    {
        if (!string.IsNullOrWhiteSpace(this.OtherUnionFeesWaiveReason))
        {
            return this.OtherUnionFeesWaiveReason;
        }
        return this.UnionFeesWaiveReason;
    }
    public DateTimeOffset RecordCreationDate { get => this.DuesOwingCreatedOn; }
}
