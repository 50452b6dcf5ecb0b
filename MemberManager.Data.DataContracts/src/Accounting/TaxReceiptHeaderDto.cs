/*
 * Tax receipt for one person and tax year, holding its versions in a list that starts empty.
 */
namespace MemberManager.Data.DataContracts.Accounting;
public class TaxReceiptHeaderDto : AuditInformationDtoBase
{
    public Guid TaxReceiptHeaderId { get; set; }
    public int TaxYear { get; set; }
    public Guid PersonId { get; set; }
    public List<TaxReceiptVersionDto> Versions { get; set; } = [];
}
