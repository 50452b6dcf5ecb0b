/*
 * Row for one transaction in a batch, covering both incoming and outgoing payments, with
 * IsIncomingPayment telling which kind it is. PersonId is nullable, so a row need not belong to a
 * person.
 */
namespace MemberManager.Data.DataContracts.Accounting;
public class TransactionListItem : PersonWithFullNameBase
{
    public bool IsIncomingPayment { get; set; }
    public Guid RecordId { get; set; }
    public Guid TransactionBatchId { get; set; }
    public Guid? RemittanceId { get; set; }
    public int PaymentNumber { get; set; }
    public string? PaymentStatus { get; set; }
    public string? ReferenceNumber { get; set; }
    public decimal Amount { get; set; }
    public Guid? PersonId { get; set; }
    public DateTimeOffset CreatedOn { get; set; }
    public string CreatedBy { get; set; }
}
