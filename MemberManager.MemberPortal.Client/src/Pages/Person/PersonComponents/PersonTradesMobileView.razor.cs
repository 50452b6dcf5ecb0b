/*
 * Renders a person's trades as MudBlazor cards by building the render tree in code.
 * BuildRenderTree writes a heading, then writes either one card per trade or a single placeholder
 * card. BuildTradeCard lays out each trade and hands every field to a small cell builder.
 * BuildSubGrid pairs two of those cells, and BuildLabel writes the bold captions.
 */
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Data.DataContracts.Person;
using MemberManager.MemberPortal.Client.Shared.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Person.PersonComponents;

public class PersonTradesMobileView : PersonTradeViewBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudText>(0);
        builder.AddComponentParameter(1, "Typo", Typo.h5);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(title => title.AddContent(0, "My Trades")));
        builder.CloseComponent();

        // PersonTrades is dereferenced without a null check, so it must be set before rendering.
        if (PersonTrades!.Any())
        {
            // Every card in the loop reuses sequence numbers 3 to 6, which Blazor allows inside
            // loops. The empty branch uses 7 to 10 so its frames stay distinct.
            foreach (var personTrade in PersonTrades!)
            {
                builder.OpenComponent<MudCard>(3);
                builder.AddComponentParameter(4, "Elevation", 3);
                builder.AddComponentParameter(5, "Class", "mt-2");
                // C# gives each foreach iteration its own variable, so each captured personTrade
                // belongs to its own card.
                builder.AddAttribute(6, "ChildContent", (RenderFragment)(card => BuildTradeCard(card, personTrade)));
                builder.CloseComponent();
            }
        }
        else
        {
            builder.OpenComponent<MudCard>(7);
            builder.AddComponentParameter(8, "Elevation", 3);
            builder.AddComponentParameter(9, "Class", "mt-2");
            // Shown only when the list has zero items.
            builder.AddAttribute(10, "ChildContent", (RenderFragment)(card =>
            {
                card.OpenComponent<MudCardContent>(0);
                card.AddAttribute(1, "ChildContent", (RenderFragment)(content => BuildLabel(content, "No records to display.")));
                card.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Builds a grid with a full-width alert row, then two half-width items that each hold a
    /// two-cell sub-grid. From sm up, each cell is half of a half, so four quarter-width cells
    /// appear in a row: classification, journeyperson, red seal, documents. Below sm, xs 12 stacks
    /// them in one column.
    /// </summary>
    private void BuildTradeCard(RenderTreeBuilder builder, PersonTradeDto personTrade)
    {
        builder.OpenComponent<MudCardContent>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<MudGrid>(0);
            content.AddComponentParameter(1, "Spacing", 1);
            content.AddAttribute(2, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(0);
                grid.AddComponentParameter(1, "xs", 12);
                // This item is emitted even for non-primary trades, when it is left empty.
                grid.AddAttribute(2, "ChildContent", (RenderFragment)(item => BuildPrimaryTradeAlert(item, personTrade)));
                grid.CloseComponent();

                grid.OpenComponent<MudItem>(3);
                grid.AddComponentParameter(4, "xs", 12);
                grid.AddComponentParameter(5, "sm", 6);
                grid.AddAttribute(6, "ChildContent", (RenderFragment)(item => BuildSubGrid(item,
                    cell => BuildClassificationCell(cell, personTrade),
                    cell => BuildJourneypersonCell(cell, personTrade))));
                grid.CloseComponent();

                grid.OpenComponent<MudItem>(7);
                grid.AddComponentParameter(8, "xs", 12);
                grid.AddComponentParameter(9, "sm", 6);
                grid.AddAttribute(10, "ChildContent", (RenderFragment)(item => BuildSubGrid(item,
                    cell => BuildRedSealCell(cell, personTrade),
                    cell => BuildDocumentsCell(cell, personTrade))));
                grid.CloseComponent();
            }));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Writes nothing for trades not flagged as primary. Otherwise it writes a dense, centered,
    /// outlined success alert on a pale green background.
    /// </summary>
    private static void BuildPrimaryTradeAlert(RenderTreeBuilder builder, PersonTradeDto personTrade)
    {
        if (!personTrade.IsPrimaryTradeForPerson)
        {
            return;
        }

        builder.OpenComponent<MudAlert>(0);
        builder.AddComponentParameter(1, "Severity", Severity.Success);
        builder.AddComponentParameter(2, "Variant", Variant.Outlined);
        builder.AddComponentParameter(3, "Dense", true);
        builder.AddComponentParameter(4, "ContentAlignment", HorizontalAlignment.Center);
        builder.AddComponentParameter(5, "Style", "background: " + Colors.Green.Lighten5);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(alert => alert.AddMarkupContent(0, "Primary Trade")));
        builder.CloseComponent();
    }

    /// <summary>
    /// Puts the two supplied fragments into grid items that are full width on extra-small screens
    /// and half width from sm upward.
    /// </summary>
    private static void BuildSubGrid(RenderTreeBuilder builder, RenderFragment firstCell, RenderFragment secondCell)
    {
        builder.OpenComponent<MudGrid>(0);
        builder.AddComponentParameter(1, "Spacing", 1);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(grid =>
        {
            grid.OpenComponent<MudItem>(0);
            grid.AddComponentParameter(1, "xs", 12);
            grid.AddComponentParameter(2, "sm", 6);
            grid.AddAttribute(3, "ChildContent", firstCell);
            grid.CloseComponent();

            grid.OpenComponent<MudItem>(4);
            grid.AddComponentParameter(5, "xs", 12);
            grid.AddComponentParameter(6, "sm", 6);
            grid.AddAttribute(7, "ChildContent", secondCell);
            grid.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void BuildClassificationCell(RenderTreeBuilder builder, PersonTradeDto personTrade)
    {
        BuildLabel(builder, "Trade Classification");

        builder.OpenComponent<TradeClassificationNameDisplay>(0);
        // Passes the full classification list, which may be null because the parameter is declared
        // nullable, along with this trade's type id.
        builder.AddComponentParameter(1, "Classifications", TradeClassifications);
        builder.AddComponentParameter(2, "TradeClassificationTypeId", personTrade.TradeClassificationTypeId);
        builder.AddComponentParameter(3, "Typo", Typo.body1);
        builder.CloseComponent();
    }

    private static void BuildJourneypersonCell(RenderTreeBuilder builder, PersonTradeDto personTrade)
    {
        BuildLabel(builder, "Journeyperson #");

        builder.OpenComponent<NullableTextDisplay>(0);
        builder.AddComponentParameter(1, "Text", personTrade.JourneymanFileNumber);
        builder.AddComponentParameter(2, "Typo", Typo.body1);
        builder.CloseComponent();
    }

    private static void BuildRedSealCell(RenderTreeBuilder builder, PersonTradeDto personTrade)
    {
        BuildLabel(builder, "Red Seal #");

        // Unlike the journeyperson cell, this cell sets no Typo.
        builder.OpenComponent<NullableTextDisplay>(0);
        builder.AddComponentParameter(1, "Text", personTrade.RedSealFileNumber);
        builder.CloseComponent();
    }

    /// <summary>
    /// The documents cell has no caption. Its menu items come from the trade through an extension
    /// method.
    /// </summary>
    private static void BuildDocumentsCell(RenderTreeBuilder builder, PersonTradeDto personTrade)
    {
        builder.OpenComponent<StoredDocumentFetcherMenu>(0);
        builder.AddComponentParameter(1, "Documents", personTrade.BuildDocumentMenuItems());
        builder.CloseComponent();
    }

    private static void BuildLabel(RenderTreeBuilder builder, string label)
    {
        builder.OpenComponent<MudText>(0);
        builder.AddComponentParameter(1, "Typo", Typo.body1);
        // The label is added as raw markup inside strong tags rather than as escaped text. Every
        // caller here passes a fixed literal.
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(0, "<strong>" + label + "</strong>")));
        builder.CloseComponent();
    }
}
