/*
 * List row for a transaction batch. It carries source, status, date, an optional remittance and
 * company, and separate totals and counts for incoming and outgoing payments.
 */
using System.ComponentModel.DataAnnotations;
namespace MemberManager.Data.DataContracts.Accounting;
public class TransactionBatchListItem : AuditInformationDtoBase
{
    public Guid TransactionBatchId { get; set; }
    public int TransactionBatchSourceId { get; set; }
    [StringLength(200)]
    public string TransactionBatchSource { get; set; }
    [StringLength(20)]
    public string TransactionBatchStatus { get; set; }
    public DateOnly BatchDate { get; set; }
    public Guid? RemittanceId { get; set; }
    public Guid? CompanyId { get; set; }
    [StringLength(100)]
    public string? CompanyName { get; set; }
    public DateOnly? PayPeriod { get; set; }
    public bool? IsIncomingPaymentsOnly { get; set; }
    public bool? IsOutgoingPaymentsOnly { get; set; }
    public decimal? IncomingPaymentTotal { get; set; }
    public int? IncomingPaymentCount { get; set; }
    public decimal? OutgoingPaymentTotal { get; set; }
    public int? OutgoingPaymentCount { get; set; }
    public bool IsUsedOnPaymentScreen { get; set; }
    public bool IsManuallyClosable { get; set; }
    /// <summary>
    /// Uses the incoming count only when IsIncomingPaymentsOnly is true. False or null falls back
    /// to the outgoing count, and a missing count gives 0. Example: flag null and outgoing count 3
    /// gives 3.
    /// </summary>
    public int TransactionCount { get => this.IsIncomingPaymentsOnly == true ? this.IncomingPaymentCount ?? 0 : this.OutgoingPaymentCount ?? 0; }
    /// <summary>
    /// Picks the total the same way, with a missing total giving 0.
    /// </summary>
    public decimal TransactionTotal { get => this.IsIncomingPaymentsOnly == true ? this.IncomingPaymentTotal ?? 0 : this.OutgoingPaymentTotal ?? 0; }
}
