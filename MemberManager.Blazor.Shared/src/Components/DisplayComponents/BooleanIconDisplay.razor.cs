/*
 * Renders a nullable boolean. When it has a value, it renders a flex div holding a success-colored
 * icon for true or an error-colored icon for false. With HideIconForFalse set, false leaves the
 * div empty. When the value is null, it renders a MudText showing NullText with the given
 * typography, class and color. AddIcon emits one MudIcon using five consecutive sequence numbers
 * from the start it is given, so the callers reserve blocks starting at 2 and 7, and the null
 * branch starts at 12.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.DisplayComponents;

public class BooleanIconDisplay : ComponentBase
{
    /// <summary>
    /// SVG path markup passed as the MudIcon Icon when Value is true; FalseIcon plays the same role
    /// for false.
    /// </summary>
    private const string TrueIcon = "<path d=\"M0 0h24v24H0V0zm0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M16.59 7.58L10 14.17l-3.59-3.58L5 12l5 5 8-8zM12 2C6.48 2 2 6.48 2 12s4.48 10 10 10 10-4.48 10-10S17.52 2 12 2zm0 18c-4.42 0-8-3.58-8-8s3.58-8 8-8 8 3.58 8 8-3.58 8-8 8z\"/>";
    private const string FalseIcon = "<path d=\"M0 0h24v24H0V0z\" fill=\"none\" opacity=\".87\"/><path d=\"M12 2C6.47 2 2 6.47 2 12s4.47 10 10 10 10-4.47 10-10S17.53 2 12 2zm0 18c-4.41 0-8-3.59-8-8s3.59-8 8-8 8 3.59 8 8-3.59 8-8 8zm3.59-13L12 10.59 8.41 7 7 8.41 10.59 12 7 15.59 8.41 17 12 13.41 15.59 17 17 15.59 13.41 12 17 8.41z\"/>";

    [Parameter] public bool? Value { get; set; }
    [Parameter] public string NullText { get; set; } = "Unspecified";
    [Parameter] public Typo NullTextTypo { get; set; }
    [Parameter] public bool ShowWarningColorWhenNull { get; set; } = false;
    [Parameter] public Color WarningColor { get; set; } = Color.Warning;
    /// <summary>
    /// Color only applies to the null-text MudText; the icons always use Success or Error.
    /// </summary>
    [Parameter] public Color Color { get; set; }
    [Parameter] public Size IconSize { get; set; }
    /// <summary>
    /// Applied to the null-text MudText only, not to the icon container div.
    /// </summary>
    [Parameter] public string Class { get; set; } = string.Empty;
    [Parameter] public bool HideIconForFalse { get; set; } = false;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (Value.HasValue)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex");
            if (Value.Value)
            {
                // This MudIcon occupies sequences 2 to 6; the false branch uses 7 to 11, so no two
                // frames share a sequence number.
                AddIcon(builder, 2, Color.Success, TrueIcon);
            }
            else if (!HideIconForFalse)
            {
                AddIcon(builder, 7, Color.Error, FalseIcon);
            }
            builder.CloseElement();
            // Returning here keeps the null-text markup from being added after the icon div.
            return;
        }

        builder.OpenComponent<MudText>(12);
        builder.AddComponentParameter(13, "Typo", NullTextTypo);
        builder.AddComponentParameter(14, "Class", Class);
        // WarningColor replaces Color only when ShowWarningColorWhenNull is true; otherwise Color
        // is used.
        builder.AddComponentParameter(15, "Color", ShowWarningColorWhenNull ? WarningColor : Color);
        builder.AddAttribute(16, "ChildContent", (RenderFragment)(content => content.AddContent(17, NullText)));
        builder.CloseComponent();
    }

    private void AddIcon(RenderTreeBuilder builder, int sequence, Color iconColor, string icon)
    {
        builder.OpenComponent<MudIcon>(sequence);
        builder.AddComponentParameter(sequence + 1, "Color", iconColor);
        builder.AddComponentParameter(sequence + 2, "Class", "align-self-center");
        builder.AddComponentParameter(sequence + 3, "Icon", icon);
        builder.AddComponentParameter(sequence + 4, "Size", IconSize);
        builder.CloseComponent();
    }
}
