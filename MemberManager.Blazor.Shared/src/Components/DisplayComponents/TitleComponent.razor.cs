/*
 * Renders a page title bar: an elevated MudPaper holding a MudGrid whose items are added only for
 * the parameters that are set. The grid can hold an optional image, either a loading heading or
 * the primary heading, secondary content shown through MudHidden, and a full-width row of action
 * buttons. The secondary content is rendered twice inside a breakpoint provider, once hidden from
 * large screens up and once inverted to show only there, so its margin classes can differ by
 * screen width. IsLoading comes from MemberManagerComponentBase.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
namespace MemberManager.Blazor.Shared.Components.DisplayComponents
{
    public class TitleComponent : MemberManagerComponentBase
    {
        [Parameter]
        public string? PrimaryTitleText { get; set; } = null;
        [Parameter]
        public string LoadingText { get; set; } = "Loading";
        [Parameter]
        public RenderFragment? ActionButtons { get; set; } = null;
        [Parameter]
        public RenderFragment? TitleImageContent { get; set; } = null;
        [Parameter]
        public RenderFragment? SecondaryTitleContent { get; set; } = null;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudPaper>(0);
            builder.AddComponentParameter(1, "Elevation", 6);
            builder.AddComponentParameter(2, "Class", "mud-width-full mb-3 px-2 py-1");
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(paper =>
            {
                paper.OpenComponent<MudGrid>(0);
                paper.AddComponentParameter(1, "Spacing", 0);
                paper.AddComponentParameter(2, "Justify", Justify.FlexStart);
                paper.AddComponentParameter(3, "Class", "my-2");
                paper.AddAttribute(4, "ChildContent", (RenderFragment)BuildTitleItems);
                paper.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void BuildTitleItems(RenderTreeBuilder grid)
        {
            if (TitleImageContent != null)
            {
                RenderItem(grid, 0, "ml-2", TitleImageContent);
            }
            // The loading heading appears only while loading and no primary text is set; for
            // example, IsLoading true with PrimaryTitleText "  " shows LoadingText, while a
            // non-blank title wins even during loading. When not loading and the title is blank,
            // no heading item is rendered at all.
            if (IsLoading && string.IsNullOrWhiteSpace(PrimaryTitleText))
            {
                RenderItem(grid, 3, "ml-2", TitleText(LoadingText));
            }
            if (!string.IsNullOrWhiteSpace(PrimaryTitleText))
            {
                RenderItem(grid, 6, "ml-2", TitleText(PrimaryTitleText));
            }
            if (SecondaryTitleContent != null)
            {
                grid.OpenComponent<MudSpacer>(9);
                grid.CloseComponent();
                grid.OpenComponent<MudBreakpointProvider>(10);
                grid.AddAttribute(11, "ChildContent", (RenderFragment)(provider =>
                {
                    // Both copies render the same SecondaryTitleContent: the first, not inverted,
                    // is hidden at LgAndUp and gets both margins, and the second, inverted, shows
                    // only at LgAndUp with the right margin alone. The second starts at sequence
                    // 10 because RenderSecondaryTitle uses four numbers from its base.
                    RenderSecondaryTitle(provider, 0, false, "ml-2 mr-2");
                    RenderSecondaryTitle(provider, 10, true, "mr-2");
                }));
                grid.CloseComponent();
            }
            if (ActionButtons != null)
            {
                grid.OpenComponent<MudItem>(12);
                // With xs, sm and md all set to 12, the action buttons span the full grid width at
                // every breakpoint from xs through md.
                grid.AddComponentParameter(13, "xs", 12);
                grid.AddComponentParameter(14, "sm", 12);
                grid.AddComponentParameter(15, "md", 12);
                grid.AddComponentParameter(16, "Class", "ml-2 mt-2");
                grid.AddAttribute(17, "ChildContent", ActionButtons);
                grid.CloseComponent();
            }
        }

        /// <summary>
        /// Uses three sequence numbers from its base, which is why BuildTitleItems calls it at 0, 3
        /// and 6.
        /// </summary>
        private static void RenderItem(RenderTreeBuilder builder, int sequence, string cssClass, RenderFragment content)
        {
            builder.OpenComponent<MudItem>(sequence);
            builder.AddComponentParameter(sequence + 1, "Class", cssClass);
            builder.AddAttribute(sequence + 2, "ChildContent", content);
            builder.CloseComponent();
        }

        /// <summary>
        /// Returns a fragment that captures the text, so the loading title and the primary title
        /// use the same h4 heading; GutterBottom is turned off to drop the heading's bottom margin.
        /// </summary>
        private static RenderFragment TitleText(string? text) => builder =>
        {
            builder.OpenComponent<MudText>(0);
            builder.AddComponentParameter(1, "Typo", Typo.h4);
            builder.AddComponentParameter(2, "GutterBottom", false);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(content => content.AddContent(0, text)));
            builder.CloseComponent();
        };

        /// <summary>
        /// The Invert parameter is added only when requested, which leaves sequence+2 unused
        /// otherwise; sequence numbers must stay fixed for each call site but need not be
        /// contiguous, so the gap is allowed.
        /// </summary>
        private void RenderSecondaryTitle(RenderTreeBuilder builder, int sequence, bool invert, string cssClass)
        {
            builder.OpenComponent<MudHidden>(sequence);
            builder.AddComponentParameter(sequence + 1, "Breakpoint", Breakpoint.LgAndUp);
            if (invert)
            {
                builder.AddComponentParameter(sequence + 2, "Invert", true);
            }
            builder.AddAttribute(sequence + 3, "ChildContent", (RenderFragment)(hidden =>
            {
                hidden.OpenComponent<MudItem>(0);
                hidden.AddComponentParameter(1, "Class", cssClass);
                hidden.AddAttribute(2, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudStack>(0);
                    item.AddComponentParameter(1, "Row", true);
                    item.AddComponentParameter(2, "Spacing", 0);
                    // SecondaryTitleContent is laid out in one row with no spacing between its
                    // children.
                    item.AddAttribute(3, "ChildContent", SecondaryTitleContent);
                    item.CloseComponent();
                }));
                hidden.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
