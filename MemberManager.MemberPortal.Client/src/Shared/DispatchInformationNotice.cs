/*
 * Renders a centered, elevated card of fixed bidding and dispatch instructions as a grid of
 * full-width rows. The only part that varies is a heading and link for travel-card holders and
 * non-members, which is shown unless the current user is known to be authenticated.
 * OnInitializedAsync fills the private principal field from the inherited GetCurrentUser, and
 * BuildRenderTree reads that field. The first render can therefore happen before the user is
 * known: while the lookup is pending the field is null and the section is shown, and Blazor
 * renders again once initialization completes.
 */
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Shared
{
    public class DispatchInformationNotice : MemberPortalComponentBase
    {
        /// <summary>
        /// Null until OnInitializedAsync finishes the lookup; BuildRenderTree treats null as not
        /// authenticated.
        /// </summary>
        private ClaimsPrincipal? currentUser;

        /// <summary>
        /// All markup is built by hand with literal sequence numbers, one per source position, so
        /// that Blazor's diff can match frames between renders. The numbers only need to keep their
        /// relative order within this method, and gaps between them do no harm.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudPaper>(0);
            builder.AddComponentParameter(1, "Elevation", 6);
            builder.AddComponentParameter(2, "Class", "pa-6");
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(paper =>
            {
                paper.OpenComponent<MudGrid>(4);
                paper.AddComponentParameter(5, "Justify", Justify.Center);
                paper.AddAttribute(6, "ChildContent", (RenderFragment)(grid =>
                {
                    grid.OpenComponent<MudItem>(7);
                    // An xs value of 12 makes each item span the full width of the twelve-column
                    // grid at every breakpoint, so the rows stack vertically.
                    grid.AddComponentParameter(8, "xs", 12);
                    grid.AddAttribute(9, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudText>(10);
                        item.AddComponentParameter(11, "Typo", Typo.h4);
                        item.AddComponentParameter(12, "Align", Align.Center);
                        item.AddAttribute(13, "ChildContent", (RenderFragment)(text =>
                        {
                            // AddMarkupContent inserts its string as raw HTML, so the inline
                            // strong tags here and below render as bold text instead of appearing
                            // literally.
                            text.AddMarkupContent(14, "<strong>Dispatch Information</strong>");
                        }));
                        item.CloseComponent();

                        item.OpenComponent<MudText>(16);
                        item.AddComponentParameter(17, "Typo", Typo.body1);
                        item.AddComponentParameter(18, "Align", Align.Center);
                        item.AddAttribute(19, "ChildContent", (RenderFragment)(text =>
                        {
                            text.AddMarkupContent(20, "<strong>ALL MEMBERS ARE ENCOURAGED TO BID ONLINE</strong> for work in our 146 members section up to 9:00 a.m.");
                        }));
                        item.CloseComponent();

                        item.OpenComponent<MudText>(22);
                        item.AddComponentParameter(23, "Typo", Typo.body1);
                        item.AddComponentParameter(24, "Align", Align.Center);
                        item.AddAttribute(25, "ChildContent", (RenderFragment)(text =>
                        {
                            text.AddMarkupContent(26, "Members who choose to phone bid can call the General Office between 8:00 - 9:00 a.m. Alberta Time at: (555) 010-0199");
                        }));
                        item.CloseComponent();

                        item.OpenComponent<MudText>(28);
                        item.AddComponentParameter(29, "Typo", Typo.body1);
                        item.AddComponentParameter(30, "Align", Align.Center);
                        item.AddAttribute(31, "ChildContent", (RenderFragment)(text =>
                        {
                            text.AddMarkupContent(32, "press 1 and follow the prompts.");
                        }));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();

                    grid.OpenComponent<MudItem>(34);
                    grid.AddComponentParameter(35, "xs", 12);
                    grid.AddAttribute(36, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudText>(37);
                        item.AddComponentParameter(38, "Typo", Typo.body1);
                        item.AddComponentParameter(39, "Align", Align.Center);
                        item.AddComponentParameter(40, "Color", Color.Info);
                        item.AddAttribute(41, "ChildContent", (RenderFragment)(text =>
                        {
                            text.AddMarkupContent(42, "<strong>Dispatch commences at 9:30 a.m. for Journeyman and 10:30 a.m. for Apprentices.</strong>");
                        }));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();

                    // Comparing with true treats a null principal, a null identity and an
                    // unauthenticated identity the same way, and all three show this block. Only a
                    // resolved, authenticated user hides it.
                    if (currentUser?.Identity?.IsAuthenticated != true)
                    {
                        // The conditional block keeps its own sequence numbers, 43 to 60. When it
                        // appears or disappears between renders, the diff inserts or removes only
                        // these frames and still matches the items around it.
                        grid.OpenComponent<MudItem>(43);
                        grid.AddComponentParameter(44, "xs", 12);
                        grid.AddAttribute(45, "ChildContent", (RenderFragment)(item =>
                        {
                            item.OpenComponent<MudText>(46);
                            item.AddComponentParameter(47, "Typo", Typo.body1);
                            item.AddComponentParameter(48, "Align", Align.Center);
                            item.AddComponentParameter(49, "Color", Color.Error);
                            item.AddAttribute(50, "ChildContent", (RenderFragment)(text =>
                            {
                                text.AddMarkupContent(51, "<strong>TRAVEL CARDS & NON-MEMBERS</strong>");
                            }));
                            item.CloseComponent();

                            item.OpenComponent<MudText>(53);
                            item.AddComponentParameter(54, "Align", Align.Center);
                            item.AddAttribute(55, "ChildContent", (RenderFragment)(text =>
                            {
                                text.OpenComponent<MudLink>(56);
                                // Href is a relative path, which the browser resolves against the
                                // page's base address.
                                text.AddComponentParameter(57, "Href", "Home");
                                text.AddComponentParameter(58, "Color", Color.Info);
                                text.AddAttribute(59, "ChildContent", (RenderFragment)(link =>
                                {
                                    link.AddMarkupContent(60, "<strong>CLICK HERE</strong>");
                                }));
                                text.CloseComponent();
                            }));
                            item.CloseComponent();
                        }));
                        grid.CloseComponent();
                    }

                    // Sequence numbers resume at 61 after the conditional block, so the item that
                    // follows keeps stable numbers whether or not that block was emitted.
                    grid.OpenComponent<MudItem>(61);
                    grid.AddComponentParameter(62, "xs", 12);
                    grid.AddAttribute(63, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudText>(64);
                        item.AddComponentParameter(65, "Typo", Typo.body1);
                        item.AddComponentParameter(66, "Align", Align.Center);
                        item.AddAttribute(67, "ChildContent", (RenderFragment)(text =>
                        {
                            text.AddMarkupContent(68, "All Online Bidding Closes at 9:00 a.m.");
                        }));
                        item.CloseComponent();

                        item.OpenComponent<MudText>(70);
                        item.AddComponentParameter(71, "Typo", Typo.body1);
                        item.AddComponentParameter(72, "Align", Align.Center);
                        item.AddAttribute(73, "ChildContent", (RenderFragment)(text =>
                        {
                            text.AddMarkupContent(74, "OR come to the Union Hall at 1:00 p.m.");
                        }));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                }));
                paper.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Runs once per component instance. Blazor renders before the awaited lookup completes and
        /// again afterwards, and that second render is when the authentication check in
        /// BuildRenderTree can change its result.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            // The base initialization is awaited first, so whatever it sets up is in place before
            // GetCurrentUser is called.
            await base.OnInitializedAsync();

            // The user is fetched only while the field is still null, so the lookup runs at most
            // once for this instance.
            if (currentUser == null)
            {
                currentUser = await GetCurrentUser();
            }
        }
    }
}
