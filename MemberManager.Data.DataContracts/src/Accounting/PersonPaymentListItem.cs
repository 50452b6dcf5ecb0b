/*
 * Row for one incoming payment from a person. It gives the amount for each category (union dues,
 * death assessments, working dues, initiation and other fees), a total and a charge count, and
 * flags for an outgoing payment and for a refundable charge.
 */
using System.ComponentModel.DataAnnotations;
namespace MemberManager.Data.DataContracts.Accounting;
public class PersonPaymentListItem
{
    public Guid IncomingPaymentId { get; set; }
    public Guid PersonId { get; set; }
    public Guid? RemittanceId { get; set; }
    [StringLength(40)]
    public string? FirstName { get; set; }
    [StringLength(40)]
    public string? LastName { get; set; }
    public DateTimeOffset? CreatedOn { get; set; }
    [StringLength(200)]
    public string? CreatedBy { get; set; }
    public DateTimeOffset? UpdatedOn { get; set; }
    [StringLength(200)]
    public string? UpdatedBy { get; set; }
    [StringLength(20)]
    public string PaymentStatus { get; set; } = null!;
    public int PaymentNumber { get; set; }
    public DateOnly? PayPeriod { get; set; }
    [StringLength(200)]
    public string? Payer { get; set; }
    public decimal? UnionDues { get; set; }
    public decimal? DeathAssessments { get; set; }
    public decimal? WorkingDues { get; set; }
    public decimal? InitiationFees { get; set; }
    public decimal? OtherFees { get; set; }
    public decimal? Total { get; set; }
    public int ChargeCount { get; set; }
    public bool HasOutgoingPayment { get; set; }
    public int? RowColorId { get; set; }
    public bool HasRefundableChargeAvailable { get; set; }
    /// <summary>
    /// Exact, case-sensitive match with "Open", so any other status or spelling reads as not open.
    /// PaymentStatus is declared non-null through null!, but if it is left unset the result is also
    /// false.
    /// </summary>
    public bool IsOpen { get => this.PaymentStatus == "Open"; }
}
