/*
 * Lookup entry for a transaction batch with source, status, batch date and an optional automation
 * creation date. Its flags show payment screen use, manual closing, and whether the batch holds
 * only incoming or only outgoing payments.
 */
using System.ComponentModel.DataAnnotations;
namespace MemberManager.Data.DataContracts.Accounting;
public class TransactionBatchLookupItem : AuditInformationDtoBase
{
    public Guid TransactionBatchId { get; set; }
    public int TransactionBatchSourceId { get; set; }
    public string? TransactionBatchSourceName { get; set; }
    public string TransactionBatchStatus { get; set; }
    public DateOnly BatchDate { get; set; }
    public DateOnly? AutomationCreateDate { get; set; }
    public bool IsUsedOnPaymentScreen { get; set; }
    public bool IsManuallyClosable { get; set; }
    public bool IsIncomingPaymentsOnly { get; set; }
    public bool IsOutgoingPaymentsOnly { get; set; }
}
