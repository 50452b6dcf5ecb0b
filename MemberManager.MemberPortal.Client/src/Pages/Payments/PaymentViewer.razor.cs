/*
 * Shows one payment, chosen by the route id. On initialization it loads the charge item and
 * payment method lookups in parallel, fetches the payment, then builds the title and breadcrumbs
 * from its number and marks the first load complete.
 */
#pragma warning disable BL0005

using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Data.DataContracts.Accounting;
using MemberManager.Data.DataContracts.Shared;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;   
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Payments;

[Route("/my-payments/{PaymentId:guid}/view")]
public partial class PaymentViewer : MemberPortalComponentBase
{
    #region Parameters


    [Parameter]
    public Guid PaymentId { get; set; }



    [Inject]
    public IPaymentsClient PaymentsClient { get; set; } = null!;

    #endregion


    /// <summary>
    /// Starts as an empty payment so the title and breadcrumbs can still be built if PaymentsClient
    /// is null.
    /// </summary>
    IncomingPaymentDto model = new IncomingPaymentDto();
    IList<ChargeItemTypeDto> chargeItemTypes = new List<ChargeItemTypeDto>();
    IList<PaymentMethodTypeDto> paymentMethodTypes = new List<PaymentMethodTypeDto>();

    #region Load Data

    protected override async Task OnInitializedAsync()
    {

        // Load Lookups
        await LoadLookupsAsync();


        if (PaymentsClient is not null)
        {
            model = await PaymentsClient.GetPaymentAsync(PaymentId);
        }

        SetPageTitle($"Payment #{model.PaymentNumber}");
        SetBreadcrumbs(new BreadcrumbItem("My Payments", "my-payments"), new BreadcrumbItem($"Payment #{model.PaymentNumber}", null, true));

        await base.OnInitializedAsync();

        SetInitialLoadComplete();
    }

    async Task LoadLookupsAsync()
    {
        // Runs both lookup calls at once and returns when both lists are assigned; if either
        // throws, WhenAll rethrows and the payment is never fetched.
        await Task.WhenAll(
             Task.Run(async () =>
             {
                 chargeItemTypes = await LookupsClient.GetChargeItemTypesAsync();
             }),
             Task.Run(async () =>
             {
                 paymentMethodTypes = await LookupsClient.GetPaymentMethodTypesAsync();
             })
             );
    }


    #endregion
}

#pragma warning restore BL0005
