/*
 * Shows a registrant's trade details, choosing a mobile or a desktop child view by screen width.
 * RegistrantTradeViewBase loads, in parallel during initialization, the registrant's trade record
 * and the list of trade classifications. It exposes both as public fields, placing the trade
 * record into a list of zero or one entries. RegistrantTradeDetails passes only Registrant on to
 * whichever view is shown.
 */
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Data.DataContracts.Shared;
using MemberManager.Data.DataContracts.Web;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Registration.RegistrationComponents;

/// <summary>
/// Inherits the data loading from RegistrantTradeViewBase, and uses IsLoading from it for its
/// indicator.
/// </summary>
public class RegistrantTradeDetails : RegistrantTradeViewBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<LoadingIndicator>(0);
        builder.AddComponentParameter(1, "IsLoading", IsLoading);
        builder.CloseComponent();

        builder.OpenComponent<MudGrid>(2);
        builder.AddComponentParameter(3, "Justify", Justify.SpaceEvenly);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(gridBuilder =>
        {
            gridBuilder.OpenComponent<MudItem>(0);
            gridBuilder.AddComponentParameter(1, "xs", 12);
            gridBuilder.AddAttribute(2, "ChildContent", (RenderFragment)(itemBuilder =>
            {
                // The breakpoint provider supplies the current screen size to the MudHidden
                // elements rendered by RenderTradeViews.
                itemBuilder.OpenComponent<MudBreakpointProvider>(0);
                itemBuilder.AddAttribute(1, "ChildContent", (RenderFragment)RenderTradeViews);
                itemBuilder.CloseComponent();
            }));
            gridBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void RenderTradeViews(RenderTreeBuilder builder)
    {
        // With Invert set, MudHidden shows its content only inside the breakpoint. The mobile view
        // is shown at MdAndDown and the desktop view at LgAndUp; these ranges do not overlap, so
        // one view is visible at a time.
        builder.OpenComponent<MudHidden>(0);
        builder.AddComponentParameter(1, "Breakpoint", Breakpoint.MdAndDown);
        builder.AddComponentParameter(2, "Invert", true);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(hiddenBuilder =>
        {
            hiddenBuilder.OpenComponent<RegistrantTradeDetailsMobileView>(0);
            hiddenBuilder.AddComponentParameter(1, "Registrant", Registrant);
            hiddenBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudHidden>(4);
        builder.AddComponentParameter(5, "Breakpoint", Breakpoint.LgAndUp);
        builder.AddComponentParameter(6, "Invert", true);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(hiddenBuilder =>
        {
            hiddenBuilder.OpenComponent<RegistrantTradeDetailsDesktopView>(0);
            hiddenBuilder.AddComponentParameter(1, "Registrant", Registrant);
            hiddenBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
}

public class RegistrantTradeViewBase : MemberPortalComponentBase
{
    [Parameter] public RegistrantDto Registrant { get; set; }
    [Inject] public IRegistrantTradesClient RegistrantTradesClient { get; set; }

    /// <summary>
    /// Holds zero or one entry: the record from LoadRegistrantTradeAsync, added only when it is not
    /// null.
    /// </summary>
    public List<RegistrantTradeDto> registrantTrades = new ();
    public IList<TradeClassificationTypeDto> tradeClassifications = new List<TradeClassificationTypeDto>();
    public RegistrantTradeDto registrantTrade;
    
    /// <summary>
    /// Both loads start before either is awaited, so they run concurrently. If either throws,
    /// WhenAll rethrows and SetLoadingInactive is not reached.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        SetLoadingActive();

        await Task.WhenAll(LoadRegistrantTradeAsync(), 
                               LoadTradeClassifications());

        SetLoadingInactive();
    }

    private async Task LoadRegistrantTradeAsync()
    {
        registrantTrade = await RegistrantTradesClient.GetRegistrantTradeRecordAsync();

        if (registrantTrade is not null)
        {
            registrantTrades.Add(registrantTrade);
        }
    }

    private async Task LoadTradeClassifications()
    {
        // Replaces the initial empty list once the lookup returns.
        tradeClassifications = await LookupsClient.GetTradeTypeClassificationsAsync();
    }
}
