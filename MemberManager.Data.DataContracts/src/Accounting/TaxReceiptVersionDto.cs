/*
 * One issued version of a tax receipt, with serial number, issue date and amount. It links to the
 * version it replaces and to the version that replaced it, where these exist.
 */
namespace MemberManager.Data.DataContracts.Accounting;
public class TaxReceiptVersionDto : AuditInformationDtoBase
{
    public Guid TaxReceiptVersionId { get; set; }
    public Guid TaxReceiptHeaderId { get; set; }
    public int SerialNumber { get; set; }
    public DateOnly DateIssued { get; set; }
    public decimal Amount { get; set; }
    public Guid? ReplacesTaxReceiptVersionId { get; set; }
    public Guid? ReplacedByTaxReceiptVersionId { get; set; }
    public bool HasRenderedDocument { get; set; }
}
