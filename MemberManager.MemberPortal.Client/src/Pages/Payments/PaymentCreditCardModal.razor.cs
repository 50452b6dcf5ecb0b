/*
 * Charges a credit card against an incoming payment from a modal form. Once the form validates, an
 * unsaved payment is sent together with the card details and replaced by the returned payment,
 * while a saved one is charged by its id. On success the modal closes with the payment re-read
 * from the client; on failure it shows the provider's message.
 */
using System.Diagnostics.CodeAnalysis;
using MemberManager.Common.Accounting;
using MemberManager.Data.DataContracts.Accounting;
using MemberManager.MemberPortal.Client.Services;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using MudBlazor;
using MemberManager.MemberPortal.Client.Shared;
namespace MemberManager.MemberPortal.Client.Pages.Payments;

public partial class PaymentCreditCardModal : MemberPortalModalComponentBase
{
    private readonly CreditCardDetailsModel model = new CreditCardDetailsModel();

    [Parameter]
    public IncomingPaymentDto Payment { get; set; }

    [Inject]
    private IPaymentsClient PaymentsClient { get; set; }

    private async Task SaveAsync()
    {
        // A missing EditContext yields null, which also counts as invalid and stops the save.
        if (ModalEditForm.EditContext?.Validate() != true)
        {
            return;
        }

        SetLoadingActive();
        try
        {
            CreditCardPaymentResult paymentResult;
            // An empty id marks a payment not yet stored, so the overload that also returns the
            // stored payment is used.
            if (Payment.IncomingPaymentId == Guid.Empty)
            {
                Tuple<IncomingPaymentDto, CreditCardPaymentResult> result =
                    await PaymentsClient.ApplyPaymentAsync(Payment, model);
                // Replacing Payment gives the later fetch a real id instead of an empty one.
                Payment = result.Item1;
                paymentResult = result.Item2;
            }
            else
            {
                paymentResult = await PaymentsClient.ApplyPaymentAsync(Payment.IncomingPaymentId, model);
            }

            if (paymentResult.IsSuccess)
            {
                Close(await PaymentsClient.GetPaymentAsync(Payment.IncomingPaymentId));
            }
            else
            {
                await DialogService.ShowMessageBox("Payment Failed",
                    $"Sorry, but the payment failed. Message from payment provider: {paymentResult.Message}");
            }
        }
        finally
        {
            // Runs even if a client call throws, so the loading state is always cleared.
            SetLoadingInactive();
        }
    }
}
