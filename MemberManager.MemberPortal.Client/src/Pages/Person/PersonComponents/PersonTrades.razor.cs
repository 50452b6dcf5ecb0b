/*
 * Shows the signed-in person's trades in one of two layouts, picked by screen width. On init it
 * starts both loads at once (the trade list and the trade-classification lookup) and wraps them in
 * the loading state. Both fields are then passed to whichever view is showing. Quality-control
 * personnel never fetch trades, so both views get an empty list for them.
 */
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Data.DataContracts.Person;
using MemberManager.Data.DataContracts.Shared;
using MemberManager.MemberPortal.Client.Extensions;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using MudBlazor;
using Newtonsoft.Json;

namespace MemberManager.MemberPortal.Client.Pages.Person.PersonComponents
{
    public class PersonTrades : MemberPortalComponentBase
    {
        /// <summary>
        /// Starts as an empty list so the first render, which can happen before the loads finish,
        /// hands the child views a non-null collection.
        /// </summary>
        List<PersonTradeDto> personTrades = new List<PersonTradeDto>();
        /// <summary>
        /// Starts empty for the same reason; it holds the lookup the child views use to turn a
        /// classification id into a name.
        /// </summary>
        IList<TradeClassificationTypeDto> tradeClassifications = new List<TradeClassificationTypeDto>();
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();

            // Loading is switched on before the two requests start and switched off only after
            // both have finished, so the flag covers the slower of the two. If either task throws,
            // WhenAll rethrows and the line that clears the flag is not reached.
            SetLoadingActive();
            await Task.WhenAll(LoadTradesAsync(), LoadLookupsAsync());
            SetLoadingInactive();
        }
        async Task LoadLookupsAsync()
        {
            tradeClassifications = await LookupsClient.GetTradeTypeClassificationsAsync();
        }
        async Task LoadTradesAsync()
        {
            // Quality-control personnel skip the request, so personTrades keeps its initial empty
            // list.
            if (!AppState.PersonMemberInfo.IsQualityControlPersonnel)
            {
                personTrades = await PersonClient.GetTradesAsync();
            }
        }
        void OpenTrade(PersonTradeDto trade)
        {
            // The trade's id is put in the route so the edit page opens that trade; CreateTrade
            // uses the same route without an id.
            Navigation.NavigateTo($"/my-profile/edit-trade/{trade.PersonTradeId}");
        }
        void CreateTrade()
        {
            Navigation.NavigateTo("/my-profile/edit-trade");
        }
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudGrid>(0);
            builder.AddComponentParameter(1, "Justify", Justify.SpaceEvenly);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(gridContent =>
            {
                gridContent.OpenComponent<MudItem>(3);
                gridContent.AddComponentParameter(4, "xs", 12);
                gridContent.AddAttribute(5, "ChildContent", (RenderFragment)(itemContent =>
                {
                    itemContent.OpenComponent<MudBreakpointProvider>(6);
                    itemContent.AddAttribute(7, "ChildContent", (RenderFragment)(providerContent =>
                    {
                        providerContent.OpenComponent<MudHidden>(8);
                        // With Invert set, MudHidden shows its content only inside the named
                        // breakpoint, so the mobile view appears at medium width and below.
                        providerContent.AddComponentParameter(9, "Breakpoint", Breakpoint.MdAndDown);
                        providerContent.AddComponentParameter(10, "Invert", true);
                        providerContent.AddAttribute(11, "ChildContent", (RenderFragment)(mobileContent =>
                        {
                            mobileContent.OpenComponent<PersonTradesMobileView>(12);
                            // The cast makes the list's type match the declared parameter type,
                            // IEnumerable of PersonTradeDto.
                            mobileContent.AddComponentParameter(13, "PersonTrades", (IEnumerable<PersonTradeDto>)personTrades);
                            mobileContent.AddComponentParameter(14, "TradeClassifications", tradeClassifications);
                            mobileContent.CloseComponent();
                        }));
                        providerContent.CloseComponent();
                        providerContent.AddMarkupContent(15, "\r\n\r\n            ");
                        providerContent.OpenComponent<MudHidden>(16);
                        // The inverted LgAndUp breakpoint covers every width the mobile branch
                        // leaves out, so exactly one view is shown at any size.
                        providerContent.AddComponentParameter(17, "Breakpoint", Breakpoint.LgAndUp);
                        providerContent.AddComponentParameter(18, "Invert", true);
                        providerContent.AddAttribute(19, "ChildContent", (RenderFragment)(desktopContent =>
                        {
                            desktopContent.OpenComponent<PersonTradesDesktopView>(20);
                            desktopContent.AddComponentParameter(21, "PersonTrades", (IEnumerable<PersonTradeDto>)personTrades);
                            desktopContent.AddComponentParameter(22, "TradeClassifications", tradeClassifications);
                            desktopContent.CloseComponent();
                        }));
                        providerContent.CloseComponent();
                    }));
                    itemContent.CloseComponent();
                }));
                gridContent.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
