/*
 * Shows the outstanding charges in a grid and lets the user add each one to the incoming payment
 * or remove it, with a subtotal of the charges the payment already holds. The payment and a
 * modification-disabled flag come as cascading values from the enclosing payment editor. The
 * charge list and the add and remove callbacks come as parameters. On initialization it loads
 * charge item types through the lookups client, and each row uses them for its description and
 * unit cost. Clicks only raise the callbacks, so the parent must change Payment.Charges before
 * button states and the subtotal change.
 */
using System.Linq.Expressions;
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Common.Extensions;
using MemberManager.Data.DataContracts.Accounting;
using MemberManager.Data.DataContracts.Shared;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Payments;

public class PaymentEditorOutstandingChargesSection : MemberPortalComponentBase
{
	
	/// <summary>
	/// Starts as an empty list rather than null, so rows rendered before OnInitializedAsync
	/// finishes look up descriptions and unit costs in an empty list instead of failing on null.
	/// </summary>
	private IList<ChargeItemTypeDto> chargeItemTypes = new List<ChargeItemTypeDto>();

	[CascadingParameter(Name = "PaymentEditor-IncomingPayment")]
	public IncomingPaymentDto Payment { get; set; }

	/// <summary>
	/// When true, the action column and its width-setting col element are left out entirely, not
	/// just disabled.
	/// </summary>
	[CascadingParameter(Name = "PaymentEditor-PaymentModificationDisabled")]
	private bool IsPaymentModificationDisabled { get; set; }

	[Parameter]
	[EditorRequired]
	public List<ChargeDto> Charges { get; set; }

	[Parameter]
	public EventCallback<ChargeDto> OnChargeAdded { get; set; }

	[Parameter]
	public EventCallback<ChargeDto> OnChargeRemoved { get; set; }

	/// <summary>
	/// Adds up only the charges in Charges whose ChargeId also appears in Payment.Charges. Payment
	/// charges missing from Charges are ignored. For example, if Charges totals 10.00, 25.50 and
	/// 4.25 and the payment holds the first and third ids, the result is 14.25. It is recalculated
	/// on every render.
	/// </summary>
	private decimal SectionSubtotal
	{
		get
		{
			var paymentChargeIds = Payment.Charges.Select(c => c.ChargeId).ToList();
			return Charges
				.Where(c => paymentChargeIds.Contains(c.ChargeId))
				.Sum(c => c.Total)
				.ToTwoDecimalPlaces();
		}
	}

	/// <summary>
	/// Builds the tree by hand, and the helper methods continue the same sequence-number scheme
	/// (20–106). Each position keeps a fixed, distinct number so Blazor's diffing can match frames
	/// across renders. New frames need unused numbers, not reused ones.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<MudPaper>(0);
		builder.AddAttribute(1, "Elevation", 6);
		builder.AddAttribute(2, "Class", "pa-3");
		builder.AddAttribute(3, "ChildContent", (RenderFragment)(paperContent =>
		{
			paperContent.OpenComponent<MudStack>(4);
			paperContent.AddAttribute(5, "Spacing", 1);
			paperContent.AddAttribute(6, "ChildContent", (RenderFragment)(sectionContent =>
			{
				sectionContent.OpenComponent<MudText>(7);
				sectionContent.AddAttribute(8, "Typo", Typo.h5);
				sectionContent.AddAttribute(9, "ChildContent", (RenderFragment)(titleContent =>
				{
					titleContent.AddContent(10, "Outstanding Charges");
				}));
				sectionContent.CloseComponent();

				sectionContent.OpenComponent<MudText>(12);
				sectionContent.AddAttribute(13, "Typo", Typo.caption);
				sectionContent.AddAttribute(14, "ChildContent", (RenderFragment)(hintContent =>
				{
					hintContent.AddMarkupContent(15, "Outstanding charges can be added and removed from the cart using the buttons below. The quantity cannot be modified.");
				}));
				sectionContent.CloseComponent();

				sectionContent.OpenComponent<MudStack>(17);
				sectionContent.AddAttribute(18, "Spacing", 2);
				sectionContent.AddAttribute(19, "ChildContent", (RenderFragment)(gridContent =>
				{
					// The grid comes first so the subtotal row always sits beneath it.
					RenderChargesGrid(gridContent);
					RenderSubtotal(gridContent);
				}));
				sectionContent.CloseComponent();
			}));
			paperContent.CloseComponent();
		}));
		builder.CloseComponent();
	}

	private void RenderChargesGrid(RenderTreeBuilder builder)
	{
		builder.OpenComponent<MudDataGrid<ChargeDto>>(20);
		builder.AddAttribute(21, "Items", Charges);
		builder.AddAttribute(22, "Dense", true);
		builder.AddAttribute(23, "Hover", true);
		builder.AddAttribute(24, "Bordered", true);
		builder.AddAttribute(25, "Striped", true);
		builder.AddAttribute(26, "ReadOnly", true);
		builder.AddAttribute(27, "Elevation", 0);
		// IsLoading comes from the base class and is set while charge item types are being
		// fetched. While it is true, the grid shows the LoadingContent placeholder defined below.
		builder.AddAttribute(28, "Loading", IsLoading);
		builder.AddAttribute(30, "Breakpoint", Breakpoint.None);
		builder.AddAttribute(31, "SortMode", SortMode.None);
		builder.AddAttribute(32, "ColGroup", (RenderFragment)(colGroup =>
		{
			// The col elements mirror the columns built in RenderColumns: two always, plus a 43px
			// one for the action column. Both places test the same flag, so changing one means
			// changing the other.
			colGroup.AddMarkupContent(33, "<col>\r\n<col>");
			if (!IsPaymentModificationDisabled)
			{
				colGroup.AddMarkupContent(34, "<col style=\"width: 43px\">");
			}
		}));
		builder.AddAttribute(35, "Columns", (RenderFragment)RenderColumns);
		builder.AddAttribute(85, "NoRecordsContent", (RenderFragment)(noRecords =>
		{
			noRecords.OpenComponent<MudText>(86);
			noRecords.AddAttribute(87, "Class", "mt-5");
			noRecords.AddAttribute(88, "ChildContent", (RenderFragment)(noRecordsText =>
			{
				noRecordsText.AddContent(89, "You have no outstanding charges.");
			}));
			noRecords.CloseComponent();
		}));
		builder.AddAttribute(90, "LoadingContent", (RenderFragment)(loading =>
		{
			loading.OpenComponent<GridDataLoadingPlaceholder>(91);
			loading.CloseComponent();
		}));
		builder.CloseComponent();
	}

	private void RenderColumns(RenderTreeBuilder builder)
	{
		builder.OpenComponent<TemplateColumn<ChargeDto>>(36);
		builder.AddAttribute(37, "Title", "Item Type");
		// The cell template is a fragment factory. Each CellContext yields a fragment that renders
		// that row's charge through RenderItemTypeCell.
		builder.AddAttribute(38, "CellTemplate", (RenderFragment<CellContext<ChargeDto>>)(context => cell => RenderItemTypeCell(cell, context.Item)));
		builder.CloseComponent();

		builder.OpenComponent<PropertyColumn<ChargeDto, decimal>>(63);
		builder.AddAttribute(64, "Title", "Item Total");
		builder.AddAttribute(65, "Property", (Expression<Func<ChargeDto, decimal>>)(x => x.Total));
		// "C" formats Total as currency for the current culture.
		builder.AddAttribute(66, "Format", "C");
		builder.CloseComponent();

		// The action column exists only when the payment may be modified, which matches the extra
		// col element added in the ColGroup.
		if (!IsPaymentModificationDisabled)
		{
			builder.OpenComponent<TemplateColumn<ChargeDto>>(67);
			builder.AddAttribute(68, "CellTemplate", (RenderFragment<CellContext<ChargeDto>>)(context => cell => RenderChargeActionCell(cell, context.Item)));
			builder.CloseComponent();
		}
	}

	private void RenderItemTypeCell(RenderTreeBuilder builder, ChargeDto charge)
	{
		builder.OpenComponent<MudStack>(39);
		builder.AddAttribute(40, "Spacing", 0);
		builder.AddAttribute(41, "ChildContent", (RenderFragment)(cellContent =>
		{
			cellContent.OpenComponent<MudText>(42);
			cellContent.AddAttribute(43, "Typo", Typo.caption);
			cellContent.AddAttribute(44, "ChildContent", (RenderFragment)(descriptionContent =>
			{
				// With quantity 2, this renders as "2 x " followed by the item type description.
				descriptionContent.AddContent(45, charge.Quantity);
				descriptionContent.AddContent(46, " x ");
				descriptionContent.AddContent(47, chargeItemTypes.GetDescription(charge.ChargeItemTypeId));
			}));
			cellContent.CloseComponent();

			cellContent.OpenComponent<MudStack>(49);
			cellContent.AddAttribute(50, "Row", true);
			cellContent.AddAttribute(51, "Spacing", 1);
			cellContent.AddAttribute(52, "ChildContent", (RenderFragment)(unitCostContent =>
			{
				unitCostContent.OpenComponent<NullableTextDisplay>(53);
				// The unit cost comes from the loaded item types, not from the charge, and is
				// formatted as currency before being passed to NullableTextDisplay.
				unitCostContent.AddAttribute(54, "Text", chargeItemTypes.GetUnitCost(charge.ChargeItemTypeId).ToString("C"));
				unitCostContent.AddAttribute(55, "Typo", Typo.caption);
				unitCostContent.AddAttribute(56, "NullText", string.Empty);
				unitCostContent.CloseComponent();

				unitCostContent.OpenComponent<MudText>(58);
				unitCostContent.AddAttribute(59, "Typo", Typo.caption);
				unitCostContent.AddAttribute(60, "ChildContent", (RenderFragment)(eachContent =>
				{
					eachContent.AddContent(61, " each");
				}));
				unitCostContent.CloseComponent();
			}));
			cellContent.CloseComponent();
		}));
		builder.CloseComponent();
	}

	private void RenderChargeActionCell(RenderTreeBuilder builder, ChargeDto charge)
	{
		// Chooses the button by membership in the payment. A charge whose ChargeId is not yet in
		// Payment.Charges gets a primary add button, and one already in it gets an error-coloured
		// delete button.
		if (!Payment.Charges.Any(c => c.ChargeId == charge.ChargeId))
		{
			builder.OpenComponent<MudIconButton>(69);
			builder.AddAttribute(70, "ButtonType", ButtonType.Button);
			builder.AddAttribute(71, "Variant", Variant.Filled);
			builder.AddAttribute(72, "Size", Size.Small);
			builder.AddAttribute(73, "Color", Color.Primary);
			builder.AddAttribute(74, "Icon", Icons.Material.Filled.Add);
			builder.AddAttribute(75, "Disabled", IsPaymentModificationDisabled);
			// Passing this as the receiver means the component re-renders after the handler
			// completes. Button state still depends on the parent having updated Payment.Charges.
			builder.AddAttribute(76, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnAddChargeClicked(charge)));
			builder.CloseComponent();
		}
		else
		{
			builder.OpenComponent<MudIconButton>(77);
			builder.AddAttribute(78, "ButtonType", ButtonType.Button);
			builder.AddAttribute(79, "Variant", Variant.Filled);
			builder.AddAttribute(80, "Size", Size.Small);
			builder.AddAttribute(81, "Color", Color.Error);
			builder.AddAttribute(82, "Icon", Icons.Material.Filled.Delete);
			builder.AddAttribute(83, "Disabled", IsPaymentModificationDisabled);
			builder.AddAttribute(84, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnRemoveChargeClicked(charge)));
			builder.CloseComponent();
		}
	}

	private void RenderSubtotal(RenderTreeBuilder builder)
	{
		builder.OpenComponent<MudStack>(93);
		builder.AddAttribute(94, "Row", true);
		builder.AddAttribute(95, "Spacing", 5);
		builder.AddAttribute(96, "Justify", (Justify?)Justify.FlexEnd);
		builder.AddAttribute(97, "ChildContent", (RenderFragment)(subtotalContent =>
		{
			subtotalContent.OpenComponent<MudText>(98);
			subtotalContent.AddAttribute(99, "Typo", Typo.h6);
			subtotalContent.AddAttribute(100, "ChildContent", (RenderFragment)(labelContent =>
			{
				labelContent.AddContent(101, "Subtotal:");
			}));
			subtotalContent.CloseComponent();

			subtotalContent.OpenComponent<MudText>(103);
			subtotalContent.AddAttribute(104, "Typo", Typo.h6);
			subtotalContent.AddAttribute(105, "ChildContent", (RenderFragment)(amountContent =>
			{
				// SectionSubtotal is evaluated here, during rendering, so it reflects
				// Payment.Charges as of this render.
				amountContent.AddContent(106, SectionSubtotal.ToString("C"));
			}));
			subtotalContent.CloseComponent();
		}));
		builder.CloseComponent();
	}

	/// <summary>
	/// Loading is switched on before the await so the grid shows its placeholder during the fetch.
	/// It is switched off and initial load is marked complete only after the item types are
	/// assigned.
	/// </summary>
	protected override async Task OnInitializedAsync()
	{
		SetLoadingActive();
		chargeItemTypes = await LookupsClient.GetChargeItemTypesAsync();
		SetLoadingInactive();
		SetInitialLoadComplete();
	}

	/// <summary>
	/// Ignores a null charge. Otherwise it only notifies the parent through OnChargeAdded and
	/// leaves Payment itself unchanged.
	/// </summary>
	private async Task OnAddChargeClicked(ChargeDto charge)
	{
		if (charge == null)
		{
			return;
		}

		await OnChargeAdded.InvokeAsync(charge);
	}

	/// <summary>
	/// Works like OnAddChargeClicked but raises OnChargeRemoved. Removing the charge from the
	/// payment is left to the parent.
	/// </summary>
	private async Task OnRemoveChargeClicked(ChargeDto charge)
	{
		if (charge == null)
		{
			return;
		}

		await OnChargeRemoved.InvokeAsync(charge);
	}
}
