/*
 * Payment method type IDs, defaulting to 1 through 6.
 */
namespace MemberManager.Common.Configuration;

public class PaymentMethodTypeConfiguration
{
    /// <summary>
    /// Lists every ID for the positivity check below; a new method ID left out of this list goes
    /// unchecked.
    /// </summary>
    public List<int> AllValues => [
        CreditCardTypeId,
        CashTypeId,
        ChequeTypeId,
        InteracTypeId,
        ETransferTypeId,
        DirectDepositTypeId
        ];

    public int CreditCardTypeId { get; set; } = 1;
    public int CashTypeId { get; set; } = 2;
    public int ChequeTypeId { get; set; } = 3;
    public int InteracTypeId { get; set; } = 4;
    public int ETransferTypeId { get; set; } = 5;
    public int DirectDepositTypeId { get; set; } = 6;

    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
