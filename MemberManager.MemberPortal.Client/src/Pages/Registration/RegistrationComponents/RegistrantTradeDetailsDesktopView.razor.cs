/*
 * Renders a registrant's trade records as a read-only MudBlazor data grid inside one full-width
 * grid item. BuildRenderTree opens the outer layout, BuildTradeGrid configures the grid, and the
 * grid calls BuildToolBar and BuildColumns as render fragments when it draws its toolbar and
 * columns. All data comes from members inherited from RegistrantTradeViewBase (registrantTrades,
 * tradeClassifications, IsLoading, Registrant), and this class only reads them. Sorting and
 * filtering are off, so rows appear in the order registrantTrades yields them.
 */
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Data.DataContracts.Web;
using MemberManager.MemberPortal.Client.Shared.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MemberManager.MemberPortal.Client.Pages.Registration.RegistrationComponents
{
	public class RegistrantTradeDetailsDesktopView : RegistrantTradeViewBase
	{
		/// <summary>
		/// Raw SVG path markup passed as the edit button's Icon; MudBlazor renders it inside an svg
		/// element.
		/// </summary>
		private const string EditIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M3 17.25V21h3.75L17.81 9.94l-3.75-3.75L3 17.25zM20.71 7.04c.39-.39.39-1.02 0-1.41l-2.34-2.34c-.39-.39-1.02-.39-1.41 0l-1.83 1.83 3.75 3.75 1.83-1.83z\"/>";

		/// <summary>
		/// Each builder lambda numbers its frames from zero with fixed literals, which Blazor's
		/// diffing uses to match frames between renders, so keep the numbers constant and unique
		/// within each lambda when editing.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<MudGrid>(0);
			builder.AddAttribute(1, "ChildContent", (RenderFragment)(gridBuilder =>
			{
				gridBuilder.OpenComponent<MudItem>(0);
				gridBuilder.AddComponentParameter(1, "xs", 12);
				gridBuilder.AddAttribute(2, "ChildContent", (RenderFragment)BuildTradeGrid);
				gridBuilder.CloseComponent();
			}));
			builder.CloseComponent();
		}

		private void BuildTradeGrid(RenderTreeBuilder builder)
		{
			builder.OpenComponent<MudDataGrid<RegistrantTradeDto>>(0);
			// The grid reads registrantTrades on every render, so changes to that collection
			// appear after the next re-render.
			builder.AddComponentParameter(1, "Items", (IEnumerable<RegistrantTradeDto>)registrantTrades);
			builder.AddComponentParameter(2, "Elevation", 6);
			// While IsLoading is true the grid shows LoadingContent in place of rows.
			builder.AddComponentParameter(3, "Loading", IsLoading);
			builder.AddComponentParameter(4, "Bordered", true);
			builder.AddComponentParameter(5, "Hover", true);
			builder.AddComponentParameter(6, "Dense", true);
			builder.AddComponentParameter(7, "Striped", true);
			builder.AddComponentParameter(8, "Filterable", false);
			builder.AddComponentParameter(9, "FixedHeader", true);
			// With SortMode.None and Filterable false, column headers offer no sort or filter
			// controls.
			builder.AddComponentParameter(10, "SortMode", SortMode.None);
			builder.AddAttribute(11, "LoadingContent", (RenderFragment)(loadingBuilder =>
			{
				loadingBuilder.OpenComponent<GridDataLoadingPlaceholder>(0);
				loadingBuilder.CloseComponent();
			}));
			builder.AddAttribute(12, "NoRecordsContent", (RenderFragment)(emptyBuilder =>
			{
				// Shown only when loading has finished and registrantTrades holds no items.
				emptyBuilder.AddMarkupContent(0, "\r\n                No records to display.\r\n            ");
			}));
			builder.AddAttribute(13, "ToolBarContent", (RenderFragment)BuildToolBar);
			builder.AddAttribute(14, "ColGroup", (RenderFragment)(colBuilder =>
			{
				// The five col elements pair in order with the five columns from BuildColumns, and
				// only the last one, the document menu column, gets a fixed 140px width, so adding
				// or removing a column means changing this list too.
				colBuilder.AddMarkupContent(0, "<col>\r\n                <col>\r\n                <col>\r\n                <col>\r\n                                        \r\n                <col style=\"width: 140px;\">");
			}));
			builder.AddAttribute(15, "Columns", (RenderFragment)BuildColumns);
			builder.CloseComponent();
		}

		private void BuildToolBar(RenderTreeBuilder builder)
		{
			builder.OpenComponent<MudGrid>(0);
			builder.AddAttribute(1, "ChildContent", (RenderFragment)(gridBuilder =>
			{
				gridBuilder.OpenComponent<MudItem>(0);
				gridBuilder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
				{
					// An empty list turns the heading into a prompt; for example, zero trades
					// gives "Please provide your trade information".
					var title = registrantTrades.Any()
						? "My Trade"
						: "Please provide your trade information";

					titleBuilder.OpenComponent<MudText>(0);
					titleBuilder.AddComponentParameter(1, "Typo", Typo.h6);
					titleBuilder.AddAttribute(2, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(0, title)));
					titleBuilder.CloseComponent();
				}));
				gridBuilder.CloseComponent();

				// The spacer sits between the title item and the button item, pushing the edit
				// button to the far side of the toolbar.
				gridBuilder.OpenComponent<MudSpacer>(2);
				gridBuilder.CloseComponent();

				gridBuilder.OpenComponent<MudItem>(3);
				gridBuilder.AddAttribute(4, "ChildContent", (RenderFragment)(itemBuilder =>
				{
					itemBuilder.OpenComponent<MudTooltip>(0);
					itemBuilder.AddComponentParameter(1, "Delay", 500d);
					itemBuilder.AddComponentParameter(2, "Duration", 2000d);
					itemBuilder.AddComponentParameter(3, "Text", "Edit Trade");
					itemBuilder.AddAttribute(4, "ChildContent", (RenderFragment)(buttonBuilder =>
					{
						buttonBuilder.OpenComponent<MudIconButton>(0);
						buttonBuilder.AddComponentParameter(1, "Color", Color.Primary);
						buttonBuilder.AddComponentParameter(2, "ButtonType", ButtonType.Button);
						buttonBuilder.AddComponentParameter(3, "Variant", Variant.Filled);
						buttonBuilder.AddComponentParameter(4, "Icon", EditIcon);
						// Editing is blocked while data loads or once the registration is
						// submitted, and Registrant must be non-null here or rendering throws;
						// when enabled, the button navigates to registration/my-trade through Href
						// rather than a click handler.
						buttonBuilder.AddComponentParameter(5, "Disabled", IsLoading || Registrant.IsSubmitted);
						buttonBuilder.AddComponentParameter(6, "Href", "registration/my-trade");
						buttonBuilder.CloseComponent();
					}));
					itemBuilder.CloseComponent();
				}));
				gridBuilder.CloseComponent();
			}));
			builder.CloseComponent();
		}

		private void BuildColumns(RenderTreeBuilder builder)
		{
			builder.OpenComponent<TemplateColumn<RegistrantTradeDto>>(0);
			builder.AddComponentParameter(1, "Title", "Primary");
			builder.AddAttribute(2, "CellTemplate", (RenderFragment<CellContext<RegistrantTradeDto>>)(context => cellBuilder =>
			{
				cellBuilder.OpenComponent<BooleanIconDisplay>(0);
				// The value is the constant true, not read from the row, so every listed trade
				// shows the same icon.
				cellBuilder.AddComponentParameter(1, "Value", (bool?)true);
				cellBuilder.CloseComponent();
			}));
			builder.CloseComponent();

			builder.OpenComponent<TemplateColumn<RegistrantTradeDto>>(3);
			builder.AddComponentParameter(4, "Title", "Trade Classification");
			builder.AddAttribute(5, "CellTemplate", (RenderFragment<CellContext<RegistrantTradeDto>>)(context => cellBuilder =>
			{
				cellBuilder.OpenComponent<TradeClassificationNameDisplay>(0);
				// The name is looked up by the display component from tradeClassifications using
				// the row's type id, so the lookup list must be loaded for names to appear.
				cellBuilder.AddComponentParameter(1, "Classifications", tradeClassifications);
				cellBuilder.AddComponentParameter(2, "TradeClassificationTypeId", context.Item.TradeClassificationTypeId);
				cellBuilder.AddComponentParameter(3, "Typo", Typo.body1);
				cellBuilder.CloseComponent();
			}));
			builder.CloseComponent();

			builder.OpenComponent<PropertyColumn<RegistrantTradeDto, string>>(6);
			builder.AddComponentParameter(7, "Title", "Journeyperson #");
			// The grid reads and shows the property through this expression, and the other
			// property column does the same.
			builder.AddComponentParameter(8, "Property", (Expression<Func<RegistrantTradeDto, string>>)(x => x.JourneymanFileNumber));
			builder.CloseComponent();

			builder.OpenComponent<PropertyColumn<RegistrantTradeDto, string>>(9);
			builder.AddComponentParameter(10, "Title", "Red Seal #");
			builder.AddComponentParameter(11, "Property", (Expression<Func<RegistrantTradeDto, string>>)(x => x.RedSealFileNumber));
			builder.CloseComponent();

			// This column has no Title, so its header stays blank; its menu items are rebuilt from
			// the row on each render.
			builder.OpenComponent<TemplateColumn<RegistrantTradeDto>>(12);
			builder.AddAttribute(13, "CellTemplate", (RenderFragment<CellContext<RegistrantTradeDto>>)(context => cellBuilder =>
			{
				cellBuilder.OpenComponent<StoredDocumentFetcherMenu>(0);
				cellBuilder.AddComponentParameter(1, "Documents", context.Item.BuildDocumentMenuItems());
				cellBuilder.CloseComponent();
			}));
			builder.CloseComponent();
		}
	}
}
