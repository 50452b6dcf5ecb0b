/*
 * Shows a phone number as a dialable tel: link, either as a text-variant MudButton rendered as an
 * anchor or as a MudLink inside MudText, and shows a placeholder when there is no number.
 * BuildRenderTree checks the number first and RenderAsButton second, giving four branches that
 * each return. In the number branches the visible text is FormattedNumber, optionally followed by
 * NumberType in parentheses, while the href uses the raw Number. The placeholder branches show
 * NullText in WarningColor when ShowWarningColorWhenNull is set, and in Color.Default otherwise.
 */
using System.Diagnostics.CodeAnalysis;
using MemberManager.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.DisplayComponents;

public class PhoneNumberDisplay : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // A null PhoneNumber makes the left side null, which is not equal to false, so null
        // numbers and empty numbers both go to the placeholder branches below.
        if (PhoneNumber?.IsEmpty == false)
        {
			if (RenderAsButton)
			{
				__builder.OpenComponent<MudButton>(0);
				__builder.AddComponentParameter(1, "Variant", Variant.Text);
				__builder.AddComponentParameter(2, "Color", Color.Primary);
				// HtmlTag "a" makes the button render as an anchor, so clicking it follows the
				// tel: Href.
				__builder.AddComponentParameter(3, "HtmlTag", "a");
				// The unformatted Number goes into the URI while FormattedNumber is shown, so
				// display formatting does not end up in the dialled string.
				__builder.AddComponentParameter(4, "Href", "tel:" + PhoneNumber.Number);
				__builder.AddComponentParameter(5, "ChildContent", (RenderFragment)(buttonBuilder =>
				{
					buttonBuilder.OpenComponent<MudText>(6);
					buttonBuilder.AddComponentParameter(7, "Typo", Typo);
					buttonBuilder.AddComponentParameter(8, "Inline", true);
					buttonBuilder.AddComponentParameter(9, "ChildContent", (RenderFragment)(numberBuilder =>
					{
						numberBuilder.AddContent(10, PhoneNumber.FormattedNumber);
					}));
					buttonBuilder.CloseComponent();

					// The type label is a separate inline MudText with the ml-1 margin class, so
					// it sits beside the number with a small gap.
					if (DisplayNumberType)
					{
						buttonBuilder.OpenComponent<MudText>(11);
						buttonBuilder.AddComponentParameter(12, "Typo", Typo);
						buttonBuilder.AddComponentParameter(13, "Class", "ml-1");
						buttonBuilder.AddComponentParameter(14, "Inline", true);
						buttonBuilder.AddComponentParameter(15, "ChildContent", (RenderFragment)(typeBuilder =>
						{
							typeBuilder.AddContent(16, "(");
							typeBuilder.AddContent(17, PhoneNumber.NumberType);
							typeBuilder.AddContent(18, ")");
						}));
						buttonBuilder.CloseComponent();
					}
				}));
				__builder.CloseComponent();

				return;
			}

			// The non-button form nests MudLink inside MudText and passes Typo to all three
			// levels, so the link text keeps the same typography throughout.
			__builder.OpenComponent<MudText>(19);
			__builder.AddComponentParameter(20, "Typo", Typo);
			__builder.AddComponentParameter(21, "ChildContent", (RenderFragment)(textBuilder =>
			{
				textBuilder.OpenComponent<MudLink>(22);
				textBuilder.AddComponentParameter(23, "Href", "tel:" + PhoneNumber.Number);
				textBuilder.AddComponentParameter(24, "Typo", Typo);
				textBuilder.AddComponentParameter(25, "ChildContent", (RenderFragment)(linkBuilder =>
				{
					linkBuilder.OpenComponent<MudText>(26);
					linkBuilder.AddComponentParameter(27, "Typo", Typo);
					linkBuilder.AddComponentParameter(28, "Inline", true);
					linkBuilder.AddComponentParameter(29, "ChildContent", (RenderFragment)(numberBuilder =>
					{
						numberBuilder.AddContent(30, PhoneNumber.FormattedNumber);
					}));
					linkBuilder.CloseComponent();

					if (DisplayNumberType)
					{
						linkBuilder.OpenComponent<MudText>(31);
						linkBuilder.AddComponentParameter(32, "Typo", Typo);
						linkBuilder.AddComponentParameter(33, "Class", "ml-1");
						linkBuilder.AddComponentParameter(34, "Inline", true);
						linkBuilder.AddComponentParameter(35, "ChildContent", (RenderFragment)(typeBuilder =>
						{
							typeBuilder.AddContent(36, "(");
							typeBuilder.AddContent(37, PhoneNumber.NumberType);
							typeBuilder.AddContent(38, ")");
						}));
						linkBuilder.CloseComponent();
					}
				}));
				textBuilder.CloseComponent();
			}));
			__builder.CloseComponent();

			return;
        }

		// Without a number, the button keeps the same text variant and Primary colour but has no
		// Href and ripple turned off, so clicking it leads nowhere.
		if (RenderAsButton)
		{
			__builder.OpenComponent<MudButton>(39);
			__builder.AddComponentParameter(40, "Variant", Variant.Text);
			__builder.AddComponentParameter(41, "Ripple", false);
			__builder.AddComponentParameter(42, "Color", Color.Primary);
			__builder.AddComponentParameter(43, "HtmlTag", "a");
			__builder.AddComponentParameter(44, "ChildContent", (RenderFragment)(buttonBuilder =>
			{
				buttonBuilder.OpenComponent<MudText>(45);
				buttonBuilder.AddComponentParameter(46, "Typo", Typo);
				buttonBuilder.AddComponentParameter(47, "Color", ShowWarningColorWhenNull ? WarningColor : Color.Default);
				buttonBuilder.AddComponentParameter(48, "ChildContent", (RenderFragment)(nullBuilder =>
				{
					nullBuilder.AddContent(49, NullText);
				}));
				buttonBuilder.CloseComponent();
			}));
			__builder.CloseComponent();

			return;
		}

		// Plain placeholder, used when there is no number and RenderAsButton is false.
		__builder.OpenComponent<MudText>(50);
		__builder.AddComponentParameter(51, "Typo", Typo);
		__builder.AddComponentParameter(52, "Color", ShowWarningColorWhenNull ? WarningColor : Color.Default);
		__builder.AddComponentParameter(53, "ChildContent", (RenderFragment)(nullBuilder =>
		{
			nullBuilder.AddContent(54, NullText);
		}));
		__builder.CloseComponent();
    }

    [Parameter]
    public bool ShowWarningColorWhenNull { get; set; } = false;
    [Parameter]
    public string NullText { get; set; } = "N/A";

    [Parameter]
    public Color WarningColor { get; set; } = Color.Warning;
	[Parameter]
	public Typo Typo { get; set; } = Typo.body1;
	[Parameter]
	public bool RenderAsButton { get; set; } = false;
	
	[Parameter]
    public PhoneNumberDto PhoneNumber { get; [param: AllowNull] set; } = new PhoneNumberDto();

	/// <summary>
	/// True by default, so the number type is shown unless a caller turns it off.
	/// </summary>
	[Parameter]
	public bool DisplayNumberType { get; set; } = true;
}
