/*
 * Shows a small clickable icon that opens a popover with an optional title and body and a Close
 * button. When LinkText is non-blank, the icon is wrapped in a tooltip showing that text;
 * otherwise the bare icon link is rendered. The popover is always rendered after the link, and its
 * Open state comes from isPopoverOpen. Both the icon and the Close button call TogglePopover,
 * which flips that flag. Because the callbacks are created with this component as receiver, each
 * click triggers a re-render that passes the new Open value to MudPopover. Color is applied to the
 * link, icon, title and button alike.
 */
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using MudBlazor.Utilities;

namespace MemberManager.Blazor.Shared.Components
{
    public class HelperText : Microsoft.AspNetCore.Components.ComponentBase
    {
        [Microsoft.AspNetCore.Components.Parameter]
        public Color Color { get; set; } = Color.Info;

        [Microsoft.AspNetCore.Components.Parameter]
        public string? LinkClass { get; set; }

        /// <summary>
        /// Default raw SVG path markup for the icon; callers can pass other markup.
        /// </summary>
        [Microsoft.AspNetCore.Components.Parameter]
        public string Icon { get; set; } = "<path d=\"M0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M11 7h2v2h-2zm0 4h2v6h-2zm1-9C6.48 2 2 6.48 2 12s4.48 10 10 10 10-4.48 10-10S17.52 2 12 2zm0 18c-4.41 0-8-3.59-8-8s3.59-8 8-8 8 3.59 8 8-3.59 8-8 8z\"/>";

        /// <summary>
        /// Only used to choose the tooltip branch and as the tooltip text; a null, empty or
        /// whitespace value means no tooltip.
        /// </summary>
        [Microsoft.AspNetCore.Components.Parameter]
        public string? LinkText { get; set; }

        [Microsoft.AspNetCore.Components.Parameter]
        public Typo LinkTypo { get; set; } = Typo.caption;

        /// <summary>
        /// Together with PopoverTransformOrigin, this positions the popover relative to the icon:
        /// by default the popover's top right corner sits at the icon's bottom right.
        /// </summary>
        [Microsoft.AspNetCore.Components.Parameter]
        public Origin PopoverAnchorOrigin { get; set; } = Origin.BottomRight;

        [Microsoft.AspNetCore.Components.Parameter]
        public Microsoft.AspNetCore.Components.RenderFragment? PopoverBody { get; set; }

        [Microsoft.AspNetCore.Components.Parameter]
        public Microsoft.AspNetCore.Components.RenderFragment? PopoverTitle { get; set; }

        [Microsoft.AspNetCore.Components.Parameter]
        public Origin PopoverTransformOrigin { get; set; } = Origin.TopRight;

        /// <summary>
        /// The single source of the popover's Open parameter; it is false until the first click.
        /// </summary>
        private bool isPopoverOpen;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The two branches render the same link and icon, but with separate sequence numbers
            // (0 to 10 and 11 to 27), so switching branches replaces the subtree instead of
            // reusing the other branch's elements.
            if (string.IsNullOrWhiteSpace(LinkText))
            {
                builder.OpenComponent<MudLink>(0);
                builder.AddComponentParameter(1, "Color", Color);
                builder.AddComponentParameter(2, "Underline", Underline.None);
                builder.AddComponentParameter(3, "OnClick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<MouseEventArgs>(this, TogglePopover));
                builder.AddComponentParameter(4, "Typo", LinkTypo);
                builder.AddComponentParameter(5, "Class", LinkClass);
                builder.AddAttribute(6, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(linkBuilder =>
                {
                    linkBuilder.OpenComponent<MudIcon>(7);
                    linkBuilder.AddComponentParameter(8, "Icon", Icon);
                    linkBuilder.AddComponentParameter(9, "Size", Size.Small);
                    linkBuilder.AddComponentParameter(10, "Color", Color);
                    linkBuilder.CloseComponent();
                }));
                builder.CloseComponent();
            }
            else
            {
                builder.OpenComponent<MudTooltip>(11);
                // The tooltip appears after a delay of 500 and stays for 2000, in the units
                // MudTooltip uses for these parameters.
                builder.AddComponentParameter(12, "Delay", 500d);
                builder.AddComponentParameter(13, "Duration", 2000d);
                builder.AddComponentParameter(14, "Text", LinkText);
                builder.AddComponentParameter(15, "Placement", Placement.Top);
                builder.AddAttribute(16, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(tooltipBuilder =>
                {
                    tooltipBuilder.OpenComponent<MudLink>(17);
                    tooltipBuilder.AddComponentParameter(18, "Color", Color);
                    tooltipBuilder.AddComponentParameter(19, "Underline", Underline.None);
                    tooltipBuilder.AddComponentParameter(20, "OnClick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<MouseEventArgs>(this, TogglePopover));
                    tooltipBuilder.AddComponentParameter(21, "Typo", LinkTypo);
                    tooltipBuilder.AddComponentParameter(22, "Class", LinkClass);
                    tooltipBuilder.AddAttribute(23, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(linkBuilder =>
                    {
                        linkBuilder.OpenComponent<MudIcon>(24);
                        linkBuilder.AddComponentParameter(25, "Icon", Icon);
                        linkBuilder.AddComponentParameter(26, "Size", Size.Small);
                        linkBuilder.AddComponentParameter(27, "Color", Color);
                        linkBuilder.CloseComponent();
                    }));
                    tooltipBuilder.CloseComponent();
                }));
                builder.CloseComponent();
            }

            // Rendered in both branches with Open bound to the current flag, so a closed popover
            // is still in the render tree.
            builder.OpenComponent<MudPopover>(28);
            builder.AddComponentParameter(29, "AnchorOrigin", PopoverAnchorOrigin);
            builder.AddComponentParameter(30, "TransformOrigin", PopoverTransformOrigin);
            builder.AddComponentParameter(31, "Open", isPopoverOpen);
            // Fixed positioning keeps the popover placed relative to the viewport.
            builder.AddComponentParameter(32, "Fixed", true);
            builder.AddComponentParameter(33, "Class", "px-4 pt-4 mr-3");
            builder.AddAttribute(34, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(popoverBuilder =>
            {
                popoverBuilder.OpenComponent<MudStack>(35);
                popoverBuilder.AddComponentParameter(36, "Spacing", 1);
                popoverBuilder.AddComponentParameter(37, "Class", "pa-3");
                popoverBuilder.AddAttribute(38, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(stackBuilder =>
                {
                    // The title section is left out entirely when no PopoverTitle is supplied, so
                    // the popover can show just the body and the Close button.
                    if (PopoverTitle != null)
                    {
                        stackBuilder.OpenComponent<MudText>(39);
                        stackBuilder.AddComponentParameter(40, "Color", Color);
                        stackBuilder.AddComponentParameter(41, "Typo", Typo.subtitle1);
                        stackBuilder.AddComponentParameter(42, "Class", "mb-1");
                        stackBuilder.AddAttribute(43, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(titleBuilder =>
                        {
                            titleBuilder.AddContent(44, PopoverTitle);
                        }));
                        stackBuilder.CloseComponent();
                    }
                    // The body likewise appears only when supplied.
                    if (PopoverBody != null)
                    {
                        stackBuilder.OpenComponent<MudText>(45);
                        stackBuilder.AddComponentParameter(46, "Typo", Typo.subtitle2);
                        stackBuilder.AddComponentParameter(47, "Class", "mx-3 mb-1");
                        stackBuilder.AddAttribute(48, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(bodyBuilder =>
                        {
                            bodyBuilder.AddContent(49, PopoverBody);
                        }));
                        stackBuilder.CloseComponent();
                    }
                    // The Close button shares TogglePopover with the icon. It is only visible
                    // while the popover is open, so a click always sets the flag back to false.
                    stackBuilder.OpenComponent<MudButton>(50);
                    stackBuilder.AddComponentParameter(51, "OnClick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<MouseEventArgs>(this, TogglePopover));
                    stackBuilder.AddComponentParameter(52, "Class", "ml-auto mr-n3 mb-1");
                    stackBuilder.AddComponentParameter(53, "Variant", Variant.Filled);
                    stackBuilder.AddComponentParameter(54, "Color", Color);
                    stackBuilder.AddAttribute(55, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(buttonBuilder =>
                    {
                        buttonBuilder.AddMarkupContent(56, "Close");
                    }));
                    stackBuilder.CloseComponent();
                }));
                popoverBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// The component re-renders after this handler because the EventCallback was created with
        /// this component as receiver.
        /// </summary>
        private void TogglePopover()
        {
            isPopoverOpen = !isPopoverOpen;
        }
    }
}
