/*
 * Loads a fee summary and a payment history for the /my-payments page, after reading member type
 * and status configuration from app state. LoadDataAsync turns the loading indicator on, makes the
 * two client calls one after the other, and sends the user to Home if the server answers not
 * found. Picking a row sends open payments to an edit route and closed ones to a read-only view
 * route.
 */
using System.Net;
using MemberManager.Blazor.Shared.Exceptions;
using MemberManager.Common.Configuration;
using MemberManager.Data.DataContracts.Accounting;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Payments;

[Route("/my-payments")]
public partial class PersonPaymentsList : MemberPortalComponentBase
{
    [Inject]
    private IPaymentsClient PaymentsClient { get; set; } = null!;

    private List<PersonPaymentListItem> items = [];
    private PersonDuesAndFeesOutstandingModel feesSummary = new();
    private MemberTypeConfiguration memberTypeConfiguration = new();
    private MemberStatusTypeConfiguration memberStatusTypeConfiguration = new();

    /// <summary>
    /// True when at least one loaded payment is open; false while items is empty, which includes
    /// the time before loading finishes.
    /// </summary>
    private bool PersonHasOpenPayment => items.Any(p => p.IsOpen);

    protected override async Task OnInitializedAsync()
    {
        SetPageTitle("My Payments");
        SetBreadcrumbs(
        [
            new BreadcrumbItem("My Payments", null)
        ]);

        // Falls back to a new, empty configuration when AppState is null, so these fields never
        // hold null.
        memberTypeConfiguration = AppState?.EnvironmentConfiguration.MemberTypes ?? new MemberTypeConfiguration();
        memberStatusTypeConfiguration = AppState?.EnvironmentConfiguration.MemberStatusTypes ?? new MemberStatusTypeConfiguration();

        await LoadDataAsync();

        // Also runs after a not-found redirect, because LoadDataAsync handles that case itself.
        SetInitialLoadComplete();
    }

    private async Task LoadDataAsync()
    {
        try
        {
            SetLoadingActive();

            // Fees are fetched before history; if this call throws, items keeps its earlier value.
            feesSummary = await PaymentsClient.GetFeesSummaryAsync();
            items = await PaymentsClient.GetPaymentsHistoryAsync();
        }

        catch (ServerApiException exception) when (exception.ErrorResponse?.Status == HttpStatusCode.NotFound)
        {
            // Only a not-found status is caught; any other exception passes up after the finally
            // block runs.
            Navigation.NavigateTo("Home", replace: true);
        }
        finally
        {
            // Runs on success and on failure, so the loading state is not left active.
            SetLoadingInactive();
        }
    }

    private Task HandlePaymentEditAsync(PersonPaymentListItem paymentListItem)
    {
        // For example, id 42 goes to my-payments/42 when open and to my-payments/42/view when
        // closed.
        if (paymentListItem.IsOpen)
        {
            var editPaymentUri = $"my-payments/{paymentListItem.IncomingPaymentId}";
            Navigation.NavigateTo(editPaymentUri);
        }
        else
        {
            var viewPaymentUri = $"my-payments/{paymentListItem.IncomingPaymentId}/view";
            Navigation.NavigateTo(viewPaymentUri);
        }

        return Task.CompletedTask;
    }
}
