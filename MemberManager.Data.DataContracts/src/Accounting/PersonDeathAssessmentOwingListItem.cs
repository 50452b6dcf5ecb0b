/*
 * Row for one death assessment charge a person owes. It fills IInvoiceDisplayItem by mapping
 * IsPaidInFull and RecordCreationDate onto the death-assessment fields, and works out whether the
 * charge is waived from a reason id, a free-text other reason, or a waived date.
 */
using System.ComponentModel.DataAnnotations;
namespace MemberManager.Data.DataContracts.Accounting;
public class PersonDeathAssessmentOwingListItem : IInvoiceDisplayItem
{
    public Guid PersonDeathAssessmentOwingId { get; set; }
    public Guid PersonId { get; set; }
    public Guid? PersonDeathId { get; set; }
    public int? DeathNumber { get; set; }
    public DateTimeOffset? DeathAssessmentCreatedOn { get; set; }
    public DateTimeOffset DeathAssessmentOwingCreatedOn { get; set; }
    public decimal Rate { get; set; }
    [StringLength(100)]
    public string? Payer { get; set; }
    public decimal? AmountPaid { get; set; }
    public DateOnly? DatePaid { get; set; }
    public bool IsDeathAssessmentPaidInFull { get; set; }
    public int? UnionFeesWaiveReasonId { get; set; }
    [StringLength(200)]
    public string? UnionFeesWaiveReason { get; set; }
    [StringLength(400)]
    public string? OtherUnionFeesWaiveReason { get; set; }
    [StringLength(200)]
    public string? WaivedBy { get; set; }
    public DateTimeOffset? WaivedDate { get; set; }
    /// <summary>
    /// True when a reason id is set or the other reason has non-whitespace text. Only when both are
    /// absent does a non-null WaivedDate alone mark the charge as waived. Example: id null, other
    /// reason "  ", date set gives true; with the date null it gives false.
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
    public bool IsPaidInFull { get => this.IsDeathAssessmentPaidInFull; }
    /// <summary>
    /// Non-blank free text wins over the lookup reason name. Whitespace-only free text falls back
    /// to UnionFeesWaiveReason, which may itself be null.
    /// </summary>
    public string? ResolveWaivedReason()
    {
        if (!string.IsNullOrWhiteSpace(this.OtherUnionFeesWaiveReason))
        {
            return this.OtherUnionFeesWaiveReason;
        }
        return this.UnionFeesWaiveReason;
    }
    public DateTimeOffset RecordCreationDate { get => this.DeathAssessmentOwingCreatedOn; }
}
