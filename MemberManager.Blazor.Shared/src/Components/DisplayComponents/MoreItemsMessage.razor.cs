/*
 * Renders a fixed bold hint telling the user to keep typing to narrow the results, inside a
 * MudText whose Typo and Align can be set.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.DisplayComponents
{
    public class MoreItemsMessage : ComponentBase
    {
        #region parameters
        [Parameter] public Typo Typo { get; set; } = Typo.body1;
        [Parameter] public Align Align { get; set; } = Align.Center;
        #endregion parameters

        #region rendering
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudText>(0);
            builder.AddComponentParameter(1, "Typo", Typo);
            builder.AddComponentParameter(2, "Align", Align);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(textBuilder =>
            {
                // AddMarkupContent inserts the string as raw HTML, so the strong tag becomes an
                // element instead of escaped text; only a constant should go here.
                textBuilder.AddMarkupContent(4, "<strong>Keep typing to narrow the results</strong>");
            }));
            builder.CloseComponent();
        }
        #endregion rendering
    }
}
