/*
 * Draws the person's trades as a dense, striped, bordered data grid with sorting and filtering
 * turned off. The trades, the classification lookup and the loading flag come from the base class.
 * The toolbar holds a title, plus a warning when trades exist but none is marked primary. Each row
 * shows a primary-flag icon, the classification name looked up by id, the two file numbers, and a
 * menu of the trade's stored documents.
 */
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Common.Extensions;
using MemberManager.Data.DataContracts.Person;
using MemberManager.Data.DataContracts.Shared;
using MemberManager.DataContracts;
using MemberManager.MemberPortal.Client.Shared.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using MudBlazor;
using System;

namespace MemberManager.MemberPortal.Client.Pages.Person.PersonComponents
{
    public class PersonTradesDesktopView : PersonTradeViewBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudDataGrid<PersonTradeDto>>(0);
            builder.AddComponentParameter(1, "Items", PersonTrades);
            builder.AddComponentParameter(2, "Elevation", 3);
            // While IsLoading is true the grid shows the LoadingContent placeholder instead of
            // rows; NoRecordsContent appears only once loading has ended and Items is empty.
            builder.AddComponentParameter(3, "Loading", IsLoading);
            builder.AddComponentParameter(4, "Bordered", true);
            builder.AddComponentParameter(5, "Hover", true);
            builder.AddComponentParameter(6, "Dense", true);
            builder.AddComponentParameter(7, "Striped", true);
            builder.AddComponentParameter(8, "Filterable", false);
            builder.AddComponentParameter(9, "FixedHeader", true);
            builder.AddComponentParameter(10, "SortMode", SortMode.None);
            builder.AddAttribute(11, "LoadingContent", (RenderFragment)(loadingContent =>
            {
                loadingContent.OpenComponent<GridDataLoadingPlaceholder>(12);
                loadingContent.CloseComponent();
            }));
            builder.AddAttribute(13, "NoRecordsContent", (RenderFragment)(noRecordsContent =>
            {
                noRecordsContent.AddMarkupContent(14, "\r\n        No records to display.\r\n    ");
            }));
            builder.AddAttribute(15, "ToolBarContent", (RenderFragment)(toolBarContent =>
            {
                toolBarContent.OpenComponent<MudGrid>(16);
                toolBarContent.AddAttribute(17, "ChildContent", (RenderFragment)(gridContent =>
                {
                    gridContent.OpenComponent<MudItem>(18);
                    gridContent.AddAttribute(19, "ChildContent", (RenderFragment)(titleItem =>
                    {
                        titleItem.OpenComponent<MudText>(20);
                        titleItem.AddComponentParameter(21, "Typo", Typo.h5);
                        titleItem.AddAttribute(22, "ChildContent", (RenderFragment)(titleText =>
                        {
                            titleText.AddContent(23, "My Trades");
                        }));
                        titleItem.CloseComponent();
                    }));
                    gridContent.CloseComponent();
                    // The Any guard is needed because All returns true for an empty sequence;
                    // without it, a person with no trades would get the no-primary warning as well
                    // as the empty-grid message. For example, two trades both with
                    // IsPrimaryTradeForPerson false show the alert, while two trades with one true
                    // do not.
                    if (PersonTrades.Any())
                    {
                        if (PersonTrades.All(pt => !pt.IsPrimaryTradeForPerson))
                        {
                            gridContent.OpenComponent<MudItem>(24);
                            gridContent.AddAttribute(25, "ChildContent", (RenderFragment)(alertItem =>
                            {
                                alertItem.OpenComponent<MudAlert>(26);
                                alertItem.AddComponentParameter(27, "Severity", Severity.Warning);
                                alertItem.AddComponentParameter(28, "Variant", Variant.Filled);
                                alertItem.AddAttribute(29, "ChildContent", (RenderFragment)(alertText =>
                                {
                                    alertText.AddMarkupContent(30, "\r\n                        No trades are marked as the primary trade.\r\n                    ");
                                }));
                                alertItem.CloseComponent();
                            }));
                            gridContent.CloseComponent();
                        }
                    }
                }));
                toolBarContent.CloseComponent();
            }));
            builder.AddAttribute(31, "ColGroup", (RenderFragment)(colGroup =>
            {
                // Five col elements line up with the five columns below, in order; only the last,
                // the untitled documents column, gets a fixed 140px width, and the other four
                // share the remaining space.
                colGroup.AddMarkupContent(32, "<col>\r\n        <col>\r\n        <col>\r\n        <col>\r\n                            \r\n        <col style=\"width: 140px;\">");
            }));
            builder.AddAttribute(33, "Columns", (RenderFragment)(columns =>
            {
                columns.OpenComponent<TemplateColumn<PersonTradeDto>>(34);
                columns.AddComponentParameter(35, "Title", "Primary");
                columns.AddComponentParameter(36, "CellTemplate", (RenderFragment<CellContext<PersonTradeDto>>)(context => primaryCell =>
                {
                    primaryCell.OpenComponent<BooleanIconDisplay>(37);
                    // The flag is passed as a nullable bool, so the icon component gets a definite
                    // true or false for every row.
                    primaryCell.AddComponentParameter(38, "Value", (bool?)context.Item.IsPrimaryTradeForPerson);
                    primaryCell.CloseComponent();
                }));
                columns.CloseComponent();
                columns.AddMarkupContent(39, "\r\n        ");
                columns.OpenComponent<TemplateColumn<PersonTradeDto>>(40);
                columns.AddComponentParameter(41, "Title", "Trade Classification");
                columns.AddComponentParameter(42, "CellTemplate", (RenderFragment<CellContext<PersonTradeDto>>)(context => classificationCell =>
                {
                    classificationCell.OpenComponent<TradeClassificationNameDisplay>(43);
                    // The cell gets the whole lookup list and the row's classification id, and
                    // resolves the display name from them itself.
                    classificationCell.AddComponentParameter(44, "Classifications", TradeClassifications);
                    classificationCell.AddComponentParameter(45, "TradeClassificationTypeId", context.Item.TradeClassificationTypeId);
                    // Typo.inherit keeps the name in the grid cell's own typography instead of a
                    // separate text style.
                    classificationCell.AddComponentParameter(46, "Typo", Typo.inherit);
                    classificationCell.CloseComponent();
                }));
                columns.CloseComponent();
                columns.AddMarkupContent(47, "\r\n        ");
                columns.OpenComponent<PropertyColumn<PersonTradeDto, string>>(48);
                columns.AddComponentParameter(49, "Title", "Journeyperson #");
                // A PropertyColumn reads its cell value through this expression, so the column
                // shows the string as it is, with no template.
                columns.AddComponentParameter(50, "Property", (System.Linq.Expressions.Expression<Func<PersonTradeDto, string>>)(x => x.JourneymanFileNumber));
                columns.CloseComponent();
                columns.AddMarkupContent(51, "\r\n        ");
                columns.OpenComponent<PropertyColumn<PersonTradeDto, string>>(52);
                columns.AddComponentParameter(53, "Title", "Red Seal #");
                columns.AddComponentParameter(54, "Property", (System.Linq.Expressions.Expression<Func<PersonTradeDto, string>>)(x => x.RedSealFileNumber));
                columns.CloseComponent();
                columns.AddMarkupContent(55, "\r\n        ");
                columns.OpenComponent<TemplateColumn<PersonTradeDto>>(56);
                // This column has no Title, so its header is blank; its width comes from the last
                // col in the ColGroup.
                columns.AddComponentParameter(57, "CellTemplate", (RenderFragment<CellContext<PersonTradeDto>>)(context => documentsCell =>
                {
                    documentsCell.OpenComponent<StoredDocumentFetcherMenu>(58);
                    // The menu items are built again from the row's trade on each render of the
                    // cell, through the static extension class.
                    documentsCell.AddComponentParameter(59, "Documents", PersonTradesExtensions.BuildDocumentMenuItems(context.Item));
                    documentsCell.CloseComponent();
                }));
                columns.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
