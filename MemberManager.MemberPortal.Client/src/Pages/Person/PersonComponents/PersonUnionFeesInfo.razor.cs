/*
 * Shows a member's outstanding union dues and fees alongside their payment history, deriving
 * visibility and enablement flags from the person's member type and status, available credits and
 * the payment feature switch. Both sources load in parallel before the first load is marked
 * complete.
 */
#nullable disable
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Data.DataContracts.Accounting;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace MemberManager.MemberPortal.Client.Pages.Person.PersonComponents;
public partial class PersonUnionFeesInfo : MemberPortalComponentBase
{
    private PersonDuesAndFeesOutstandingModel model = new();
    private List<PersonPaymentListItem> personPayments = [];

    private bool IsDeathAssessmentHidden
    {
        get
        {
            // A null Person makes both comparisons false, so the section stays hidden.
            return !(AppState.Person?.MemberInfo.MemberTypeId == AppState.EnvironmentConfiguration.MemberTypes.MemberTypeId &&
                AppState.Person?.MemberInfo.MemberStatusTypeId == AppState.EnvironmentConfiguration.MemberStatusTypes.SickTypeId);
        }
    }

    private bool IsTransferCreditsHidden
    {
        get
        {
            // Hidden whenever death assessment is, and also for quality control personnel.
            return IsDeathAssessmentHidden || AppState.Person?.MemberInfo.IsQualityControlPersonnel == true;
        }
    }

    private bool IsTransferCreditsDisabled
    {
        get
        {
            // Disabled when both credit balances are zero or payments are switched off.
            return (model.DuesCreditsAvailable == 0 && model.DeathAssessmentCreditsAvailable == 0) || !AppState.FeatureConfiguration.IsPaymentEnabled;
        }
    }

    private bool PersonHasOpenPayment
    {
        get
        {
            return personPayments.Any(p => p.IsOpen);
        }
    }

    [Inject]
    private IPaymentsClient PaymentsClient { get; set; }

    protected override async Task OnInitializedAsync()
    {
        SetLoadingActive();

        // Each task assigns its own field, so the two requests run concurrently without
        // overwriting each other.
        await Task.WhenAll(
            Task.Run(async () => { model = await PersonClient.GetUnionFeesInfoAsync(); }),
            Task.Run(async () => { personPayments = await PaymentsClient.GetPaymentsHistoryAsync(); })
            );

        SetLoadingInactive();
        SetInitialLoadComplete();
    }
}
