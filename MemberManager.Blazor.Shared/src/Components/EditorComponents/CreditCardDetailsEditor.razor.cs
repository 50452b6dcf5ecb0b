/*
 * Renders a MudBlazor card that edits a credit card's cardholder name, number and expiry, building
 * the render tree in C# instead of Razor markup. BuildRenderTree draws the card and its header and
 * hands the body to RenderFields. RenderFields hands the expiry row to RenderExpiry, which fills
 * its two dropdowns through RenderMonthItems and RenderYearItems. Each input shows a value from
 * the CreditCard parameter and writes edits straight back into that same object, so the caller's
 * model is changed in place. The ValidationMessage components point at the same properties, so
 * they need an EditContext cascaded from an enclosing form.
 */
using System;
using System.Linq.Expressions;
using MemberManager.Common.Accounting;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.EditorComponents;

public class CreditCardDetailsEditor : ComponentBase
{
	/// <summary>
	/// The default gives the fields a model to read when the parent does not set this parameter.
	/// </summary>
	[Parameter]
	public CreditCardDetailsModel CreditCard { get; set; } = new CreditCardDetailsModel();

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<MudCard>(0);
		builder.AddComponentParameter(1, "Elevation", 3);
		builder.AddComponentParameter(2, "Style", "height: 100%");
		// Sequence numbers are literal constants, so the renderer's diff can match each frame to
		// the same frame on the next render. Computed or reordered numbers would disturb that
		// matching.
		builder.AddAttribute(3, "ChildContent", (RenderFragment)(card =>
		{
			card.OpenComponent<MudCardHeader>(4);
			card.AddAttribute(5, "CardHeaderContent", (RenderFragment)(header =>
			{
				header.OpenComponent<MudText>(6);
				header.AddComponentParameter(7, "Typo", Typo.h6);
				header.AddAttribute(8, "ChildContent", (RenderFragment)(text => text.AddContent(9, "Credit Card Details")));
				header.CloseComponent();
			}));
			card.CloseComponent();

			card.OpenComponent<MudCardContent>(11);
			card.AddAttribute(12, "ChildContent", (RenderFragment)RenderFields);
			card.CloseComponent();
		}));
		builder.CloseComponent();
	}

	private void RenderFields(RenderTreeBuilder builder)
	{
		builder.OpenComponent<MudGrid>(13);
		builder.AddComponentParameter(14, "Class", "flex-column");
		builder.AddAttribute(15, "ChildContent", (RenderFragment)(grid =>
		{
			grid.OpenComponent<MudItem>(16);
			grid.AddAttribute(17, "ChildContent", (RenderFragment)(item =>
			{
				item.OpenComponent<MudTextField<string>>(18);
				item.AddComponentParameter(19, "Label", "Cardholder Name");
				item.AddComponentParameter(20, "Required", true);
				item.AddComponentParameter(21, "Value", CreditCard.NameOnCard);
				// Creating the callback with this as receiver makes the component re-render after
				// the setter runs, so the displayed value stays in step with the model.
				item.AddComponentParameter(22, "ValueChanged", EventCallback.Factory.Create<string>(this, value => CreditCard.NameOnCard = value));
				item.CloseComponent();

				item.OpenComponent<ValidationMessage<string>>(24);
				// The expression names the model object and property, and ValidationMessage looks
				// up messages for that field in the cascaded EditContext.
				item.AddComponentParameter(25, "For", (Expression<Func<string>>)(() => CreditCard.NameOnCard));
				item.CloseComponent();
			}));
			grid.CloseComponent();

			grid.OpenComponent<MudItem>(27);
			grid.AddAttribute(28, "ChildContent", (RenderFragment)(item =>
			{
				item.OpenComponent<MudTextField<string>>(29);
				item.AddComponentParameter(30, "Label", "Card Number");
				// MaxLength limits typed input to 16 characters. Required only enables MudBlazor's
				// own required check.
				item.AddComponentParameter(31, "MaxLength", 16);
				item.AddComponentParameter(32, "Required", true);
				item.AddComponentParameter(33, "Value", CreditCard.CardNumber);
				item.AddComponentParameter(34, "ValueChanged", EventCallback.Factory.Create<string>(this, value => CreditCard.CardNumber = value));
				item.CloseComponent();

				item.OpenComponent<ValidationMessage<string>>(36);
				item.AddComponentParameter(37, "For", (Expression<Func<string>>)(() => CreditCard.CardNumber));
				item.CloseComponent();
			}));
			grid.CloseComponent();

			grid.OpenComponent<MudItem>(39);
			grid.AddAttribute(40, "ChildContent", (RenderFragment)RenderExpiry);
			grid.CloseComponent();
		}));
		builder.CloseComponent();
	}

	private void RenderExpiry(RenderTreeBuilder builder)
	{
		builder.OpenComponent<MudGrid>(41);
		builder.AddComponentParameter(42, "Justify", Justify.SpaceBetween);
		builder.AddAttribute(43, "ChildContent", (RenderFragment)(grid =>
		{
			grid.OpenComponent<MudItem>(44);
			grid.AddComponentParameter(45, "md", 6);
			grid.AddAttribute(46, "ChildContent", (RenderFragment)(item =>
			{
				// Month binds as a nullable int, so the select can show no month until one is
				// chosen. Year binds as a plain int.
				item.OpenComponent<MudSelect<int?>>(47);
				item.AddComponentParameter(48, "Label", "Expiry Month");
				item.AddComponentParameter(49, "Required", true);
				item.AddComponentParameter(50, "Value", CreditCard.ExpiryMonth);
				item.AddComponentParameter(51, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => CreditCard.ExpiryMonth = value));
				item.AddAttribute(52, "ChildContent", (RenderFragment)RenderMonthItems);
				item.CloseComponent();
			}));
			grid.CloseComponent();

			// Sequence numbers only need to rise in source order, so the jump from the month block
			// is harmless.
			grid.OpenComponent<MudItem>(113);
			grid.AddComponentParameter(114, "md", 6);
			grid.AddAttribute(115, "ChildContent", (RenderFragment)(item =>
			{
				item.OpenComponent<MudSelect<int>>(116);
				item.AddComponentParameter(117, "Label", "Expiry Year");
				item.AddComponentParameter(118, "Required", true);
				item.AddComponentParameter(119, "Value", CreditCard.ExpiryYear);
				item.AddComponentParameter(120, "ValueChanged", EventCallback.Factory.Create<int>(this, value => CreditCard.ExpiryYear = value));
				item.AddAttribute(121, "ChildContent", (RenderFragment)RenderYearItems);
				item.CloseComponent();
			}));
			grid.CloseComponent();
		}));
		builder.CloseComponent();
	}

	private static void RenderMonthItems(RenderTreeBuilder builder)
	{
		for (int month = 1; month <= 12; month++)
		{
			// A C# for loop reuses one variable across iterations. Without this copy, every item's
			// lambda would render 13, the value left after the loop ends.
			int currentMonth = month;
			// Reusing the same sequence number in each iteration is expected inside a loop. The
			// items are matched by their order.
			builder.OpenComponent<MudSelectItem<int?>>(53);
			builder.AddComponentParameter(54, "Value", currentMonth);
			builder.AddAttribute(55, "ChildContent", (RenderFragment)(content => content.AddContent(56, currentMonth.ToString())));
			builder.CloseComponent();
		}
	}

	private static void RenderYearItems(RenderTreeBuilder builder)
	{
		// If the current year is Y, the options run from Y to Y+10 inclusive, which is 11 entries,
		// based on local time.
		for (int year = DateTime.Now.Year; year <= DateTime.Now.Year + 10; year++)
		{
			int currentYear = year;
			builder.OpenComponent<MudSelectItem<int>>(122);
			builder.AddComponentParameter(123, "Value", currentYear);
			builder.AddAttribute(124, "ChildContent", (RenderFragment)(content => content.AddContent(125, currentYear)));
			builder.CloseComponent();
		}
	}
}
