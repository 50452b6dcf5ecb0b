/*
 * Maps six credit transaction kinds to type ids, defaulting to 1 through 6.
 */
namespace MemberManager.Common.Configuration;

public class CreditTransactionTypeConfiguration
{
    public int AddCreditsTypeId { get; set; } = 1;

    public int UseCreditsTypeId { get; set; } = 2;

    public int TransferInTypeId { get; set; } = 3;

    public int TransferOutTypeId { get; set; } = 4;

    public int ClearCreditTypeId { get; set; } = 5;

    public int CashOutTypeId { get; set; } = 6;
    /// <summary>
    /// The list is built fresh on each access from the six properties in declaration order, and
    /// IsConfigurationValid below tests every entry of it.
    /// </summary>
    public List<int> AllValues => [AddCreditsTypeId, UseCreditsTypeId, TransferInTypeId, TransferOutTypeId, ClearCreditTypeId, CashOutTypeId];

    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
