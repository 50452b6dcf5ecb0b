/*
 * Renders a fixed, pale-yellow notice card of bidding conditions: a bold heading followed by four
 * paragraphs, each in its own grid item. Nothing in it depends on parameters, state or the current
 * user, so every render produces the same tree and no lifecycle method is overridden.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Shared
{
    public class ImportantNotice : MemberPortalComponentBase
    {
        /// <summary>
        /// Each text block is a MudText inside a MudItem inside the MudGrid, with literal sequence
        /// numbers that stay fixed per source position. Because the content never changes, a
        /// re-render finds no differences to apply.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudPaper>(0);
            builder.AddComponentParameter(1, "Elevation", 3);
            // A palette value from MudBlazor's Colors class is appended to build an inline CSS
            // background-color declaration, which sets the paper's background directly.
            builder.AddComponentParameter(2, "Style", "background-color: " + Colors.Yellow.Lighten5);
            // pa-3 is a MudBlazor spacing class that adds padding on all sides.
            builder.AddComponentParameter(3, "Class", "pa-3");
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(paper =>
            {
                paper.OpenComponent<MudGrid>(5);
                // flex-column turns the grid's flex container vertical, so the items stack in
                // order even though none of them sets a column width.
                paper.AddComponentParameter(6, "Class", "flex-column");
                paper.AddAttribute(7, "ChildContent", (RenderFragment)(grid =>
                {
                    grid.OpenComponent<MudItem>(8);
                    grid.AddAttribute(9, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudText>(10);
                        item.AddComponentParameter(11, "Typo", Typo.h6);
                        item.AddAttribute(12, "ChildContent", (RenderFragment)(text =>
                        {
                            text.AddMarkupContent(13, "<strong>Important Note</strong>");
                        }));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();

                    grid.OpenComponent<MudItem>(15);
                    grid.AddAttribute(16, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudText>(17);
                        // Typo.inherit makes the paragraph take its typography from the
                        // surrounding elements instead of one of the theme's fixed text styles,
                        // unlike the h6 heading above.
                        item.AddComponentParameter(18, "Typo", Typo.inherit);
                        item.AddAttribute(19, "ChildContent", (RenderFragment)(text =>
                        {
                            // The bold paragraphs here and in the fourth item depend on
                            // AddMarkupContent passing the string through as HTML, which is what
                            // lets the strong tags take effect.
                            text.AddMarkupContent(20, "<strong>Internet Bids will be considered in the same order as you are on the out of work list.</strong>");
                        }));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();

                    grid.OpenComponent<MudItem>(22);
                    grid.AddAttribute(23, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudText>(24);
                        item.AddComponentParameter(25, "Typo", Typo.inherit);
                        item.AddAttribute(26, "ChildContent", (RenderFragment)(text =>
                        {
                            text.AddMarkupContent(27, "Please read ALL internet comments before bidding.");
                        }));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();

                    grid.OpenComponent<MudItem>(29);
                    grid.AddAttribute(30, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudText>(31);
                        item.AddComponentParameter(32, "Typo", Typo.inherit);
                        item.AddAttribute(33, "ChildContent", (RenderFragment)(text =>
                        {
                            // The three literals joined with + form one constant string, so this
                            // item holds a single markup frame.
                            text.AddMarkupContent(34, "When you bid for work via the internet, you will receive an email confirmation of your selections. If you do not "
                                + "receive your confirmation email in your inbox please check your junk mail or spam folders. Bids may be resubmitted "
                                + "as many times up until 9:00am (Mountain Time). Only the latest bid(s) submitted will be retained.");
                        }));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();

                    grid.OpenComponent<MudItem>(36);
                    grid.AddAttribute(37, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudText>(38);
                        item.AddComponentParameter(39, "Typo", Typo.inherit);
                        item.AddAttribute(40, "ChildContent", (RenderFragment)(text =>
                        {
                            // As in the paragraph above, the two literals form one constant
                            // string, and the strong tags wrap both sentences.
                            text.AddMarkupContent(41, "<strong>Any loss of confidence with internet bidding should cause members within 40km radius of Edmonton City Centre to come directly "
                                + "to the Dispatch Hall. All others living outside the 40km radius have the option to call 555-010-0199 from 8:00AM to 9:00AM.</strong>");
                        }));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();

                    grid.OpenComponent<MudItem>(43);
                    grid.AddAttribute(44, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudText>(45);
                        item.AddComponentParameter(46, "Typo", Typo.inherit);
                        item.AddAttribute(47, "ChildContent", (RenderFragment)(text =>
                        {
                            // This last paragraph ends the card. The grid, the paper and the outer
                            // component are then closed in the reverse order of opening, which the
                            // render tree builder requires.
                            text.AddMarkupContent(48, "By clicking on the Submit Bids button below, I signify that I understand and accept these conditions.");
                        }));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                }));
                paper.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
