using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Blazor.Shared.Services;
using MemberManager.Data.DataContracts.Accounting;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Payments;

/// <summary>
/// Makes a new payment or edits the member's open one. The dues, outstanding charges and summary
/// sections share the payment through cascading values; each charge they add, change or remove is
/// saved on the server at once, the first one creating the payment.
/// </summary>
[Route("/my-payments/new")]
[Route("/my-payments/{IncomingPaymentId:guid}")]
public partial class PaymentEditor : MemberPortalComponentBase
{
    [Parameter]
    public Guid? IncomingPaymentId { get; set; }

    [Inject]
    private IPaymentsClient PaymentsClient { get; set; } = null!;

    private IncomingPaymentDto payment = new();
    private List<ChargeDto> outstandingCharges = [];

    /// <summary>
    /// A new key starts the dues section afresh, so its selects show the payment's charges as they
    /// now stand.
    /// </summary>
    private int duesSectionKey;

    protected override async Task OnInitializedAsync()
    {
        // Payments can only be made while the feature is on; the payments list says why.
        if (!AppState.FeatureConfiguration.IsPaymentEnabled)
        {
            Navigation.NavigateTo("my-payments", replace: true);
            return;
        }

        SetPageTitle("Make a Payment");
        SetBreadcrumbs(
        [
            new BreadcrumbItem("My Payments", "my-payments"),
            new BreadcrumbItem("Make a Payment", null, true)
        ]);

        SetLoadingActive();

        payment = IncomingPaymentId is null
            ? new IncomingPaymentDto { PersonId = AppState.Person.PersonId }
            : await PaymentsClient.GetPaymentAsync(IncomingPaymentId.Value);
        outstandingCharges = await PaymentsClient.GetOutstandingCharges();

        SetInitialLoadComplete();
    }

    /// <summary>
    /// Saves the payment with these charges: the first charge creates it, later ones update it.
    /// </summary>
    private async Task SaveChargesAsync(List<ChargeDto> charges)
    {
        SetLoadingActive();
        try
        {
            if (payment.IncomingPaymentId == Guid.Empty)
            {
                payment = await PaymentsClient.CreatePersonIncomingPaymentAsync(new CreateMemberPortalIncomingPaymentModel { Notes = payment.Notes, Charges = charges });
                Navigation.NavigateTo($"my-payments/{payment.IncomingPaymentId}", replace: true);
            }
            else
            {
                payment = await PaymentsClient.UpdatePersonIncomingPaymentAsync(new UpdateIncomingPaymentModel { IncomingPaymentId = payment.IncomingPaymentId, Notes = payment.Notes, Charges = charges });
            }
        }
        finally
        {
            SetLoadingInactive();
        }
    }

    private Task AddChargeAsync(ChargeDto charge) => SaveChargesAsync([.. payment.Charges, charge]);

    /// <summary>
    /// The dues section has already changed the charge on the payment.
    /// </summary>
    private Task UpdateChargeAsync(ChargeDto charge) => SaveChargesAsync(payment.Charges);

    /// <summary>
    /// Every charge on the payment is saved, so it is removed on the server and then here; the
    /// dues section then starts afresh.
    /// </summary>
    private async Task RemoveChargeAsync(ChargeDto charge)
    {
        SetLoadingActive();
        try
        {
            await PaymentsClient.RemoveChargeAsync(payment.IncomingPaymentId, charge.ChargeId);
            payment.Charges.RemoveAll(c => c.ChargeId == charge.ChargeId);
            duesSectionKey++;
        }
        finally
        {
            SetLoadingInactive();
        }
    }

    /// <summary>
    /// Opens the card payment; a paid payment is then shown in the viewer. A declined card leaves
    /// the payment open here.
    /// </summary>
    private async Task PayAsync()
    {
        var paidPayment = await DialogService.OpenAsync<PaymentCreditCardModal, IncomingPaymentDto>(
            new Dictionary<string, object?> { { "Payment", payment } }, DialogOptionsFactory.MediumCenter);

        if (paidPayment is not null)
        {
            Navigation.NavigateTo($"my-payments/{paidPayment.IncomingPaymentId}/view");
        }
    }

    private async Task AbandonAsync()
    {
        if (await DialogService.Confirm("Abandon Payment?", "Are you sure you want to abandon this payment and its charges?") != true)
        {
            return;
        }

        await PaymentsClient.AbandonPaymentAsync(payment.IncomingPaymentId);
        Navigation.NavigateTo("my-payments");
    }
}
