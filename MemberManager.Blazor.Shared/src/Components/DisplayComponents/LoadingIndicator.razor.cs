/*
 * Shows an indeterminate progress bar or spinner, with optional text above it, only while
 * IsLoading is true, and renders nothing otherwise. An outer row MudStack centers the content
 * horizontally. An inner column stack, spaced by LoadingTextGutter, holds the text first and then
 * the indicator.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.DisplayComponents
{
    public class LoadingIndicator : ComponentBase
    {
        #region properties
        [Parameter] public bool IsLoading { get; set; }
        [Parameter] public bool UseCircularProgress { get; set; } = false;
        /// <summary>
        /// Set to null or whitespace to show only the indicator.
        /// </summary>
        [Parameter] public string? LoadingText { get; set; } = "Please wait...";
        [Parameter] public int LoadingTextGutter { get; set; } = 1;
        [Parameter] public Typo LoadingTextTypo { get; set; } = Typo.h6;
        [Parameter] public Color Color { get; set; } = Color.Primary;
        [Parameter] public Size Size { get; set; } = Size.Medium;
        /// <summary>
        /// Passed as the Class of whichever indicator is rendered, not to the stacks around it.
        /// </summary>
        [Parameter] public string? Class { get; set; } = "my-1";
        #endregion properties

        #region rendering
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Returning before any frame is added leaves the component empty rather than hidden.
            if (!IsLoading)
            {
                return;
            }

            builder.OpenComponent<MudStack>(0);
            builder.AddComponentParameter(1, "Row", true);
            builder.AddComponentParameter(2, "Spacing", 0);
            builder.AddComponentParameter(3, "Justify", (Justify?)Justify.Center);
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(outerBuilder =>
            {
                outerBuilder.OpenComponent<MudStack>(5);
                outerBuilder.AddComponentParameter(6, "Spacing", LoadingTextGutter);
                outerBuilder.AddAttribute(7, "ChildContent", (RenderFragment)(innerBuilder =>
                {
                    if (!string.IsNullOrWhiteSpace(LoadingText))
                    {
                        innerBuilder.OpenComponent<MudText>(8);
                        innerBuilder.AddComponentParameter(9, "Typo", LoadingTextTypo);
                        innerBuilder.AddAttribute(10, "ChildContent", (RenderFragment)(textBuilder =>
                        {
                            textBuilder.AddContent(11, LoadingText);
                        }));
                        innerBuilder.CloseComponent();
                    }

                    // The circular indicator uses a stroke width of 5; the linear one is striped
                    // and rounded. Both take the same Color, Size and Class and always run
                    // indeterminate.
                    if (UseCircularProgress)
                    {
                        innerBuilder.OpenComponent<MudProgressCircular>(12);
                        innerBuilder.AddComponentParameter(13, "StrokeWidth", 5);
                        innerBuilder.AddComponentParameter(14, "Color", Color);
                        innerBuilder.AddComponentParameter(15, "Size", Size);
                        innerBuilder.AddComponentParameter(16, "Indeterminate", true);
                        innerBuilder.AddComponentParameter(17, "Class", Class);
                        innerBuilder.CloseComponent();
                    }
                    else
                    {
                        innerBuilder.OpenComponent<MudProgressLinear>(18);
                        innerBuilder.AddComponentParameter(19, "Striped", true);
                        innerBuilder.AddComponentParameter(20, "Rounded", true);
                        innerBuilder.AddComponentParameter(21, "Color", Color);
                        innerBuilder.AddComponentParameter(22, "Size", Size);
                        innerBuilder.AddComponentParameter(23, "Indeterminate", true);
                        innerBuilder.AddComponentParameter(24, "Class", Class);
                        innerBuilder.CloseComponent();
                    }
                }));
                outerBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }
        #endregion rendering
    }
}
