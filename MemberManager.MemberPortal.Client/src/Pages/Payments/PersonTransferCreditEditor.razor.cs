/*
 * Lets the member move credit from one bucket to another. Initialization sends the user home
 * unless a feature flag is on, then loads the person's available credit totals into feesSummary.
 * SaveAsync checks the form model against those totals before passing the model to the payments
 * client. Loading state is switched on and off around each remote call.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Blazor.Shared;
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Common.Accounting;
using MemberManager.Data.DataContracts.Accounting;
using MemberManager.DataContracts;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Payments;

[Route("/transfer-credits")]
public partial class PersonTransferCreditEditor : MemberPortalComponentBase
{
    private readonly PersonCreditTransferModel model = new();
    private EditForm transferCreditsEditForm = default!;
    /// <summary>
    /// Filled once during initialization. IsAmountValid compares against it, so it must be loaded
    /// before a save.
    /// </summary>
    private PersonDuesAndFeesOutstandingModel feesSummary = new();
    

    [Inject]
    private Services.Interfaces.IPaymentsClient PaymentsClient { get; set; } = default!;
    
    protected override async Task OnInitializedAsync()
    {
        if(!AppState.FeatureConfiguration.IsDispatchingEnabled)
        {
            RedirectToHome(); 
            return;
        }
        
        SetBreadcrumbs([
            new BreadcrumbItem(text: "Home", "Home"),
            new BreadcrumbItem("Transfer Credits", null, true)
        ]);

        try
        {
            SetLoadingActive();

            feesSummary = await PersonClient.GetUnionFeesInfoAsync();
        }
        catch
        {
            // If loading fails, the user is sent home and the exception is rethrown. The finally
            // block still clears loading.
            Navigation.NavigateTo("Home", false);
            throw;
        }
        finally
        {
            SetLoadingInactive();

            SetInitialLoadComplete();
        }
    }


    private async Task SaveAsync()
    {
        // A null EditContext counts as invalid.
        if (!(transferCreditsEditForm.EditContext?.Validate() ?? false))
        {
            return;
        }
        
        if (!IsAmountValid())
        {
            await DialogService.ShowMessageBox("Invalid amount", "There are not enough credits in the selected credit bucket to allow for this amount.");
            return;
        }

        SetLoadingActive();
        
        // If the transfer throws, loading is cleared and the page does not navigate away.
        try
        {
            await PaymentsClient.TransferPersonCreditsAsync(model);
        }
        finally
        {
            SetLoadingInactive();
        }
        
        // Reached only when the transfer call returns without throwing.
        Navigation.NavigateTo("Home", false);
    }

    private bool IsAmountValid()
    {
        // Both bucket names must be set, though only Source decides the limit.
        if (string.IsNullOrWhiteSpace(model.Source)|| string.IsNullOrWhiteSpace(model.Target))
        {
            return false;
        }
        
        // For example, Source "Dues" with Amount 50 and DuesCreditsAvailable 40 gives false. Any
        // other source name is rejected.
        return model.Source switch
        {
            "Dues" => model.Amount <= feesSummary.DuesCreditsAvailable,
            "Death Assessments" => model.Amount <= feesSummary.DeathAssessmentCreditsAvailable,
            _ => false
        };
    }
}
