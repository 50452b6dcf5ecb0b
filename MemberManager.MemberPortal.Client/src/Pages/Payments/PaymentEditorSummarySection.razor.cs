/*
 * Renders the charges summary of a payment editor as a card with a heading, a grid of the cascaded
 * payment's charges and a right-aligned total. On initialization it fetches charge item types
 * through LookupsClient, so each row's type id can be shown as a description. While that fetch
 * runs, the grid's Loading flag follows the base class's loading state. The payment and a flag
 * that disables modification arrive as cascading values, and the flag decides whether a third
 * column with a remove button is built. Clicking that button does not change the payment here; it
 * only raises OnChargeRemoved with the row's charge, leaving the parent to update Charges and
 * TotalCharged.
 */
using System.Linq.Expressions;
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Data.DataContracts.Accounting;
using MemberManager.Data.DataContracts.Shared;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Payments;
public class PaymentEditorSummarySection : MemberPortalComponentBase
{
    /// <summary>
    /// SVG path markup passed to MudIconButton's Icon parameter for the remove button in each row.
    /// </summary>
    const string RemoveChargeIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M6 19c0 1.1.9 2 2 2h8c1.1 0 2-.9 2-2V7H6v12zm2.46-7.12l1.41-1.41L12 12.59l2.12-2.12 1.41 1.41L13.41 14l2.12 2.12-1.41 1.41L12 15.41l-2.12 2.12-1.41-1.41L10.59 14l-2.13-2.12zM15.5 4l-1-1h-5l-1 1H5v2h14V4z\"/>";

    /// <summary>
    /// Invoked with the charge whose remove button was clicked. The parent owns the removal and
    /// must rerender this section with updated Payment data.
    /// </summary>
    [Parameter, EditorRequired]
    public EventCallback<ChargeDto> OnChargeRemoved { get; set; }

    /// <summary>
    /// Cascaded by name from the enclosing editor. When true, both the 96px col and the remove
    /// column are left out, so rows are read-only.
    /// </summary>
    [CascadingParameter(Name = "PaymentEditor-PaymentModificationDisabled")]
    bool IsPaymentModificationDisabled { get; set; }
    /// <summary>
    /// Must be cascaded by an ancestor under this exact name. default! only silences nullability,
    /// so the reads of Charges and TotalCharged during render assume a value is present.
    /// </summary>
    [CascadingParameter(Name = "PaymentEditor-IncomingPayment")]
    IncomingPaymentDto Payment { get; set; } = default!;
    /// <summary>
    /// Starts as an empty list so the grid can render before the lookup returns. OnInitializedAsync
    /// replaces it rather than appending to it, and the next render refreshes the type
    /// descriptions.
    /// </summary>
    IList<ChargeItemTypeDto> chargeItemTypes = new List<ChargeItemTypeDto>();

    protected override async Task OnInitializedAsync()
    {
	    // Set before the await so the first render, which happens while the lookup is pending,
	    // shows the grid's loading placeholder.
	    SetLoadingActive();

        chargeItemTypes = await LookupsClient.GetChargeItemTypesAsync();

        // Reached only after the lookup returns; if GetChargeItemTypesAsync throws, these state
        // calls are skipped.
        SetLoadingInactive();
        SetInitialLoadComplete();
    }

    /// <summary>
    /// Lets each row's button callback close over its own charge and hand it to the parent.
    /// </summary>
    Task OnRemoveChargeClicked(ChargeDto charge) => OnChargeRemoved.InvokeAsync(charge);

    /// <summary>
    /// Builds a MudPaper card holding a vertical stack with the heading, then a nested stack filled
    /// by BuildChargesContent. Each call site has a fixed sequence number so Blazor's diff can
    /// match frames between renders; keep them constant and unique when editing.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudPaper>(0);
        builder.AddComponentParameter(1, "Elevation", 6);
        builder.AddComponentParameter(2, "Class", "pa-3");
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(paper =>
        {
            paper.OpenComponent<MudStack>(4);
            paper.AddComponentParameter(5, "Spacing", 1);
            paper.AddAttribute(6, "ChildContent", (RenderFragment)(section =>
            {
                section.OpenComponent<MudText>(7);
                section.AddComponentParameter(8, "Typo", Typo.h5);
                section.AddAttribute(9, "ChildContent", (RenderFragment)(text => text.AddContent(10, "Added Charges")));
                section.CloseComponent();

                section.OpenComponent<MudStack>(12);
                section.AddComponentParameter(13, "Spacing", 2);
                section.AddAttribute(14, "ChildContent", (RenderFragment)BuildChargesContent);
                section.CloseComponent();
            }));
            paper.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Emits three siblings into the inner stack: the charges grid, a divider and a row with the
    /// total.
    /// </summary>
    void BuildChargesContent(RenderTreeBuilder content)
    {
        content.OpenComponent<MudDataGrid<ChargeDto>>(15);
        // Payment.Charges is read on every render, so a parent that changes the list and rerenders
        // sees the change here.
        content.AddComponentParameter(16, "Items", Payment.Charges);
        content.AddComponentParameter(17, "Dense", true);
        content.AddComponentParameter(18, "Hover", true);
        content.AddComponentParameter(19, "Bordered", true);
        content.AddComponentParameter(20, "Striped", true);
        content.AddComponentParameter(21, "FixedHeader", true);
        content.AddComponentParameter(22, "Elevation", 0);
        content.AddComponentParameter(23, "Loading", IsLoading);
        content.AddComponentParameter(25, "Breakpoint", Breakpoint.None);
        content.AddComponentParameter(26, "SortMode", SortMode.None);
        content.AddAttribute(27, "ColGroup", (RenderFragment)(colGroup =>
        {
            // The two unconditional cols match the type and subtotal columns. The 96px col is
            // added only when BuildChargeColumns adds the remove column, so both conditions must
            // stay identical or the col count and column count disagree.
            colGroup.AddMarkupContent(28, "<col>\r\n                    <col>");
            if (!IsPaymentModificationDisabled)
            {
                colGroup.AddMarkupContent(29, "<col style=\"width: 96px\">");
            }
        }));
        content.AddAttribute(30, "Columns", (RenderFragment)BuildChargeColumns);
        content.AddAttribute(57, "NoRecordsContent", (RenderFragment)(empty =>
        {
            empty.OpenComponent<MudText>(58);
            empty.AddComponentParameter(59, "Class", "mt-5");
            empty.AddAttribute(60, "ChildContent", (RenderFragment)(text => text.AddContent(61, "No charges added yet.")));
            empty.CloseComponent();
        }));
        content.AddAttribute(62, "LoadingContent", (RenderFragment)(loading =>
        {
            loading.OpenComponent<GridDataLoadingPlaceholder>(63);
            loading.CloseComponent();
        }));
        content.CloseComponent();

        content.OpenComponent<MudDivider>(65);
        content.AddComponentParameter(66, "Class", "my-2");
        content.CloseComponent();

        content.OpenComponent<MudStack>(68);
        content.AddComponentParameter(69, "Row", true);
        content.AddComponentParameter(70, "Justify", Justify.FlexEnd);
        content.AddComponentParameter(71, "Spacing", 5);
        content.AddAttribute(72, "ChildContent", (RenderFragment)(totalRow =>
        {
            totalRow.OpenComponent<MudText>(73);
            totalRow.AddComponentParameter(74, "Typo", Typo.h6);
            totalRow.AddAttribute(75, "ChildContent", (RenderFragment)(text => text.AddContent(76, "TOTAL")));
            totalRow.CloseComponent();

            totalRow.OpenComponent<MudText>(78);
            totalRow.AddComponentParameter(79, "Typo", Typo.h6);
            // The total comes from Payment.TotalCharged, not from a sum of the grid rows. "C" uses
            // the current culture, so 12.5 shows as $12.50 under en-US.
            totalRow.AddAttribute(80, "ChildContent", (RenderFragment)(text => text.AddContent(81, Payment.TotalCharged.ToString("C"))));
            totalRow.CloseComponent();
        }));
        content.CloseComponent();
    }

    void BuildChargeColumns(RenderTreeBuilder columns)
    {
        columns.OpenComponent<TemplateColumn<ChargeDto>>(31);
        columns.AddComponentParameter(32, "Title", "Item Type");
        // Each cell maps ChargeItemTypeId to text through the extension on chargeItemTypes. Cells
        // rendered before the lookup finishes are looked up against the empty initial list.
        columns.AddAttribute(33, "CellTemplate", (RenderFragment<CellContext<ChargeDto>>)(context => cell =>
        {
            cell.OpenComponent<MudText>(34);
            cell.AddComponentParameter(35, "Typo", Typo.inherit);
            cell.AddAttribute(36, "ChildContent", (RenderFragment)(text =>
                text.AddContent(37, chargeItemTypes.GetDescription(context.Item.ChargeItemTypeId))));
            cell.CloseComponent();
        }));
        columns.CloseComponent();

        columns.OpenComponent<PropertyColumn<ChargeDto, decimal>>(39);
        columns.AddComponentParameter(40, "Title", "Subtotal");
        // The expression tells the grid to read Total for each row. Format "C" renders it as
        // culture currency, the same as the total row.
        columns.AddComponentParameter(41, "Property", (Expression<Func<ChargeDto, decimal>>)(x => x.Total));
        columns.AddComponentParameter(42, "Format", "C");
        columns.CloseComponent();

        if (!IsPaymentModificationDisabled)
        {
            columns.OpenComponent<TemplateColumn<ChargeDto>>(43);
            // Untitled action column. Each cell's callback captures its own context.Item, so the
            // button reports the charge of the row it sits in.
            columns.AddAttribute(44, "CellTemplate", (RenderFragment<CellContext<ChargeDto>>)(context => cell =>
            {
                cell.OpenComponent<MudStack>(45);
                cell.AddComponentParameter(46, "Row", true);
                cell.AddComponentParameter(47, "Spacing", 1);
                cell.AddComponentParameter(48, "Justify", Justify.FlexEnd);
                cell.AddAttribute(49, "ChildContent", (RenderFragment)(actions =>
                {
                    actions.OpenComponent<MudIconButton>(50);
                    actions.AddComponentParameter(51, "ButtonType", ButtonType.Button);
                    actions.AddComponentParameter(52, "Variant", Variant.Filled);
                    actions.AddComponentParameter(53, "Size", Size.Small);
                    actions.AddComponentParameter(54, "Color", Color.Error);
                    actions.AddComponentParameter(55, "Icon", RemoveChargeIcon);
                    actions.AddComponentParameter(56, "OnClick",
                        EventCallback.Factory.Create<MouseEventArgs>(this, () => OnRemoveChargeClicked(context.Item)));
                    actions.CloseComponent();
                }));
                cell.CloseComponent();
            }));
            columns.CloseComponent();
        }
    }
}
