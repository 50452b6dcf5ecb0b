/*
 * Builds a mobile card that shows a registrant's primary trade, with MudBlazor components written
 * straight into the render tree instead of Razor markup. BuildRenderTree nests a grid, item and
 * card, then hands the header title, header actions and body to three private render methods.
 * Those methods read the inherited registrantTrade, tradeClassifications, Registrant and IsLoading
 * when the card renders. With no trade, the header asks for trade information and the body is
 * empty. With a trade, it shows classification, journeyperson and Red Seal numbers and a document
 * menu.
 */
using MemberManager.Data.DataContracts.Shared;
using MemberManager.Blazor.Shared;
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Common;
using MemberManager.Common.Exceptions;
using MemberManager.DataContracts;
using MemberManager.MemberPortal.Client.Shared.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.JSInterop;
using MudBlazor;
using System.Dynamic;
using System.Net.Http.Json;

namespace MemberManager.MemberPortal.Client.Pages.Registration.RegistrationComponents;

public class RegistrantTradeDetailsMobileView : RegistrantTradeViewBase
{
    /// <summary>
    /// SVG inner markup for the edit button, passed to MudIconButton as its Icon string in place of
    /// a built-in icon constant.
    /// </summary>
    private const string EditIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M3 17.25V21h3.75L17.81 9.94l-3.75-3.75L3 17.25zM20.71 7.04c.39-.39.39-1.02 0-1.41l-2.34-2.34c-.39-.39-1.02-.39-1.41 0l-1.83 1.83 3.75 3.75 1.83-1.83z\"/>";

    /// <summary>
    /// Sequence numbers keep increasing through the nested lambdas. Each one is fixed to its source
    /// position, so Blazor's diff can match frames between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudGrid>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(grid =>
        {
            grid.OpenComponent<MudItem>(2);
            grid.AddComponentParameter(3, "xs", 12);
            grid.AddAttribute(4, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudCard>(5);
                item.AddComponentParameter(6, "Elevation", 6);
                item.AddComponentParameter(7, "Class", "mt-2");
                item.AddAttribute(8, "ChildContent", (RenderFragment)(card =>
                {
                    card.OpenComponent<MudCardHeader>(9);
                    // These method groups become RenderFragments that MudCardHeader calls when it
                    // renders each slot. They read the trade state at that time, not when this
                    // tree is built.
                    card.AddAttribute(10, "CardHeaderContent", (RenderFragment)RenderHeaderTitle);
                    card.AddAttribute(11, "CardHeaderActions", (RenderFragment)RenderHeaderActions);
                    card.CloseComponent();

                    card.OpenComponent<MudCardContent>(12);
                    card.AddAttribute(13, "ChildContent", (RenderFragment)(content =>
                    {
                        content.OpenComponent<MudGrid>(14);
                        content.AddComponentParameter(15, "Spacing", 1);
                        content.AddAttribute(16, "ChildContent", (RenderFragment)RenderTradeDetails);
                        content.CloseComponent();
                    }));
                    card.CloseComponent();
                }));
                item.CloseComponent();
            }));
            grid.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void RenderHeaderTitle(RenderTreeBuilder builder)
    {
        // A loaded trade gets a short heading. A null trade means none is saved yet, so the
        // fallback below asks the user for it.
        if (registrantTrade != null)
        {
            builder.OpenComponent<MudText>(0);
            builder.AddComponentParameter(1, "Typo", Typo.h6);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(3, "My Trade")));
            builder.CloseComponent();
            return;
        }

        // This branch uses sequence numbers 4–7, not 0–3, so the diff sees the two headings as
        // different frames and does not patch one into the other.
        builder.OpenComponent<MudText>(4);
        builder.AddComponentParameter(5, "Typo", Typo.h6);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(text => text.AddContent(7, "Please provide your trade information")));
        builder.CloseComponent();
    }

    private void RenderHeaderActions(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudTooltip>(0);
        // Delay and Duration are milliseconds. The tooltip waits half a second before it appears
        // and stays for two seconds.
        builder.AddComponentParameter(1, "Delay", 500d);
        builder.AddComponentParameter(2, "Duration", 2000d);
        builder.AddComponentParameter(3, "Text", "Edit Trade");
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(tooltip =>
        {
            tooltip.OpenComponent<MudIconButton>(5);
            tooltip.AddComponentParameter(6, "Color", Color.Primary);
            tooltip.AddComponentParameter(7, "ButtonType", ButtonType.Button);
            tooltip.AddComponentParameter(8, "Variant", Variant.Filled);
            tooltip.AddComponentParameter(9, "Icon", EditIcon);
            // Editing is blocked while data loads and once the registration is submitted. This
            // reads Registrant directly, so that member must be set before the header renders.
            tooltip.AddComponentParameter(10, "Disabled", IsLoading || Registrant.IsSubmitted);
            // With Href set, the button works as a link to the trade page rather than a click
            // handler, so navigation happens without code here.
            tooltip.AddComponentParameter(11, "Href", "registration/my-trade");
            tooltip.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void RenderTradeDetails(RenderTreeBuilder builder)
    {
        // Without a trade the inner grid stays empty, and the header prompt is the only content.
        if (registrantTrade == null)
        {
            return;
        }

        builder.OpenComponent<MudItem>(0);
        builder.AddComponentParameter(1, "xs", 12);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<MudAlert>(3);
            item.AddComponentParameter(4, "Severity", Severity.Success);
            item.AddComponentParameter(5, "Variant", Variant.Outlined);
            item.AddComponentParameter(6, "Dense", true);
            item.AddComponentParameter(7, "ContentAlignment", HorizontalAlignment.Center);
            // A pale green background behind the outlined success alert marks this as the primary
            // trade.
            item.AddComponentParameter(8, "Style", "background: " + Colors.Green.Lighten5);
            item.AddAttribute(9, "ChildContent", (RenderFragment)(alert => alert.AddContent(10, "Primary Trade")));
            item.CloseComponent();
        }));
        builder.CloseComponent();

        // Full width on the smallest screens, a third of the row from sm up. The two file-number
        // items below use xs 6, so they share one row on phones.
        builder.OpenComponent<MudItem>(11);
        builder.AddComponentParameter(12, "xs", 12);
        builder.AddComponentParameter(13, "sm", 4);
        builder.AddAttribute(14, "ChildContent", (RenderFragment)(item =>
        {
            RenderLabel(item, "Trade Classification");
            // Inside this child builder the numbering starts again. RenderLabel uses 0–3, so the
            // display starts at 10 to keep the sequence rising.
            item.OpenComponent<TradeClassificationNameDisplay>(10);
            // The display gets the whole classification list plus the trade's type id and resolves
            // the name itself.
            item.AddComponentParameter(11, "Classifications", tradeClassifications);
            item.AddComponentParameter(12, "TradeClassificationTypeId", registrantTrade.TradeClassificationTypeId);
            item.AddComponentParameter(13, "Typo", Typo.body1);
            item.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(15);
        builder.AddComponentParameter(16, "xs", 6);
        builder.AddComponentParameter(17, "sm", 4);
        builder.AddAttribute(18, "ChildContent", (RenderFragment)(item =>
        {
            RenderLabel(item, "Journeyperson #");
            // The NullableTextDisplay components take care of a missing file number, so no null
            // check is needed here.
            item.OpenComponent<NullableTextDisplay>(10);
            item.AddComponentParameter(11, "Text", registrantTrade.JourneymanFileNumber);
            item.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(19);
        builder.AddComponentParameter(20, "xs", 6);
        builder.AddComponentParameter(21, "sm", 4);
        builder.AddAttribute(22, "ChildContent", (RenderFragment)(item =>
        {
            RenderLabel(item, "Red Seal #");
            item.OpenComponent<NullableTextDisplay>(10);
            item.AddComponentParameter(11, "Text", registrantTrade.RedSealFileNumber);
            item.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(23);
        builder.AddComponentParameter(24, "xs", 12);
        builder.AddAttribute(25, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<MudGrid>(26);
            // FlexEnd pushes the document menu to the right edge of its row.
            item.AddComponentParameter(27, "Justify", Justify.FlexEnd);
            item.AddAttribute(28, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(29);
                grid.AddAttribute(30, "ChildContent", (RenderFragment)(menuItem =>
                {
                    menuItem.OpenComponent<StoredDocumentFetcherMenu>(31);
                    // The menu items are rebuilt from the current trade on every render, so they
                    // follow changes to its stored documents.
                    menuItem.AddComponentParameter(32, "Documents", RegistrantTradesExtensions.BuildDocumentMenuItems(registrantTrade));
                    menuItem.CloseComponent();
                }));
                grid.CloseComponent();
            }));
            item.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Writes a bold caption into the caller's builder ahead of the value that the caller adds
    /// next, using sequence numbers 0–3.
    /// </summary>
    private static void RenderLabel(RenderTreeBuilder builder, string label)
    {
        builder.OpenComponent<MudText>(0);
        builder.AddComponentParameter(1, "Typo", Typo.body1);
        // The label goes in as raw markup inside strong tags. Every caller in this class passes a
        // fixed caption.
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(3, "<strong>" + label + "</strong>")));
        builder.CloseComponent();
    }
}
