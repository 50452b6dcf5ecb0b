// Stand-in for the card payment provider (billing) that the member portal's server sends card
// payments to. It declines every card, so the payment stays open; only a test's own code may make
// it approve, through ApprovesCards: no setting, route or start option sets it.

using MemberManager.Common.Accounting;

namespace MemberManager.Stubs.ServerApi;

/// <summary>
/// Answers a card payment: unpaid (declined), unless a test has set <see cref="ApprovesCards"/>.
/// </summary>
public class Billing
{
    /// <summary>
    /// Set only by a test, on the in-process server's state.
    /// </summary>
    public bool ApprovesCards { get; set; }

    /// <summary>
    /// The provider's answer to charging the amount to the card.
    /// </summary>
    public CreditCardPaymentResult Charge(CreditCardDetailsModel card, decimal amount) => this.ApprovesCards
        ? new CreditCardPaymentResult { IsSuccess = true, PaymentAmount = amount, ReceiptNumber = $"R{Random.Shared.Next(100000, 999999)}", CreditCardNumberMasked = card.CardNumberMasked }
        : new CreditCardPaymentResult { Message = "Declined (unpaid).", CreditCardNumberMasked = card.CardNumberMasked };
}
