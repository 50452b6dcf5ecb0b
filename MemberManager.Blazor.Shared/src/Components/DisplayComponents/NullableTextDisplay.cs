/*
 * Renders a piece of text with MudBlazor, showing a placeholder when the text is null, empty or
 * whitespace, and turning the text into a link when an href is given. BuildRenderTree picks one of
 * three branches that exclude each other: placeholder text, plain text, or a MudLink. The last two
 * pass through GetMarkupForDisplay, which HTML-encodes the text and can cut it to a character
 * limit. Each branch wraps its content in a pre element styled by PreClass.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.DisplayComponents;

public class NullableTextDisplay : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The blank check runs first, so the later branches and GetMarkupForDisplay can read
        // Text.Length without a null check, even though the setter accepts null.
        if (string.IsNullOrWhiteSpace(Text))
        {
            // Each branch uses its own range of sequence numbers (0-9, 10-19, 20-29), so the
            // renderer's diff can tell the branches apart when Text or TextHref changes between
            // renders.
            __builder.OpenComponent<MudText>(0);
            __builder.AddComponentParameter(1, "Typo", Typo);
            __builder.AddComponentParameter(2, "Inline", DisplayInline);
            __builder.AddComponentParameter(3, "Class", Class);
            __builder.AddComponentParameter(4, "GutterBottom", GutterBottom);
            // Only the placeholder branch reads ShowWarningColorWhenNull; a non-blank value always
            // uses Color.
            __builder.AddComponentParameter(5, "Color", ShowWarningColorWhenNull ? WarningColor : Color);
            __builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(textBuilder =>
            {
                textBuilder.OpenElement(7, "pre");
                textBuilder.AddAttribute(8, "class", PreClass);
                // NullText is added as plain content, so unlike the real text it is never
                // truncated.
                textBuilder.AddContent(9, NullText);
                textBuilder.CloseElement();
            }));
            __builder.CloseComponent();
            return;
        }

        // A blank href falls back to unlinked text rather than a link with an empty target.
        if (string.IsNullOrWhiteSpace(TextHref))
        {
            __builder.OpenComponent<MudText>(10);
            __builder.AddComponentParameter(11, "Typo", Typo);
            __builder.AddComponentParameter(12, "Inline", DisplayInline);
            __builder.AddComponentParameter(13, "Class", Class);
            __builder.AddComponentParameter(14, "GutterBottom", GutterBottom);
            __builder.AddComponentParameter(15, "Color", Color);
            __builder.AddComponentParameter(16, "ChildContent", (RenderFragment)(textBuilder =>
            {
                textBuilder.OpenElement(17, "pre");
                textBuilder.AddAttribute(18, "class", PreClass);
                textBuilder.AddContent(19, GetMarkupForDisplay());
                textBuilder.CloseElement();
            }));
            __builder.CloseComponent();
            return;
        }

        // The link branch passes only Typo, Class, Target and Disabled, so Inline, GutterBottom
        // and Color given to this component have no effect here.
        __builder.OpenComponent<MudLink>(20);
        __builder.AddComponentParameter(21, "Typo", Typo);
        __builder.AddComponentParameter(22, "Href", TextHref);
        __builder.AddComponentParameter(23, "Class", Class);
        // A blank target is sent as null, so MudLink receives no target value rather than an empty
        // one.
        __builder.AddComponentParameter(24, "Target", string.IsNullOrWhiteSpace(TextHrefTarget) ? null : TextHrefTarget);
        __builder.AddComponentParameter(25, "Disabled", TextHrefDisabled);
        __builder.AddComponentParameter(26, "ChildContent", (RenderFragment)(linkBuilder =>
        {
            linkBuilder.OpenElement(27, "pre");
            linkBuilder.AddAttribute(28, "class", PreClass);
            linkBuilder.AddContent(29, GetMarkupForDisplay());
            linkBuilder.CloseElement();
        }));
        __builder.CloseComponent();
    }

    [Parameter]
    public bool GutterBottom { get; set; } = false;
    
    [Parameter]
    public string NullText { get; set; } = DefaultNullText;

    /// <summary>
    /// Public, static and mutable: NullText copies it when each instance is constructed, so
    /// changing it affects components created afterwards, not ones already built.
    /// </summary>
    public static string DefaultNullText = "N/A";
    
    [Parameter]
    public Color WarningColor { get; set; } = Color.Warning;
    [Parameter]
    public Color Color { get; set; } = Color.Inherit;
	[Parameter]
	public Typo Typo { get; set; } = Typo.body1;
	/// <summary>
	/// The text to display. If it is null, empty or whitespace, the <see cref="NullText"/> will be displayed.
	/// </summary>
	[Parameter]
    public string Text { get; [param: AllowNull] set; }

	[Parameter]
	public string? TextHref { get; [param: AllowNull] set; }
	[Parameter]
	public bool TextHrefDisabled { get; set; }
	[Parameter]
	public string? TextHrefTarget { get; set; }
	[Parameter]
    public string Class { get; set; } = string.Empty;
    [Parameter]
    public bool ShowWarningColorWhenNull { get; set; } = false;
    [Parameter]
    public bool DisplayInline { get; set; } = false;
    [Parameter]
    public int? CharactersAllowedBeforeOverflowEllipsis { get; set; } = null;

    /// <summary>
    /// Keeps the first CharactersAllowedBeforeOverflowEllipsis characters and appends three dots;
    /// with a limit of 10 and a 15-character text, the result is 13 characters long.
    /// </summary>
    private string TruncateText()
    {
        // Enforces the precondition that GetMarkupForDisplay checks before calling, and treats a
        // missing limit as a programming error rather than returning the full text.
        if (CharactersAllowedBeforeOverflowEllipsis == null)
        {
            throw new UnreachableException("This method should only be called when CharactersAllowedBeforeOverflowEllipsis has a value");
        }

        return Text.Substring(0, CharactersAllowedBeforeOverflowEllipsis.Value) + "...";
    }

    /// <summary>
    /// Truncation happens only when the text is strictly longer than the limit, so a 10-character
    /// text with a limit of 10 is shown whole, without dots.
    /// </summary>
    private MarkupString GetMarkupForDisplay()
    {
        if (CharactersAllowedBeforeOverflowEllipsis != null && Text.Length > CharactersAllowedBeforeOverflowEllipsis)
        {
            // Encoding happens after truncation, so the cut never splits an entity such as &amp;.
            // Casting the encoded string to MarkupString makes the renderer emit it as is, and the
            // browser shows the original characters rather than interpreting them as markup.
            return (MarkupString)WebUtility.HtmlEncode(TruncateText());
        }

        return (MarkupString)WebUtility.HtmlEncode(Text);
    }

    /// <summary>
    /// There is some VERY weird HTML encoding behaviour where if there is an embedded element (such as the &lt;Color&gt; or ShowWarningColorWhenNull features contained in this component)
    /// then the text being displayed has weird IndentationPaddings on it that can't be switched off without this. So this was a format to match the way Color applied the preformat
    /// to the Typo's markup.
    /// </summary>
    private string PreClass => "p-0 m-0 " + (DisplayInline ? "d-inline" : string.Empty);
}
