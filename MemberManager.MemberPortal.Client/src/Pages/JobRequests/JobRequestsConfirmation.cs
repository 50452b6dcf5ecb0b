/*
 * A confirmation page at /jobs-confirmation tells the member that their job request bids were
 * submitted and warns that submitting again overwrites the current submission. It also offers an
 * Ok button that returns to the home page. It loads no data: OnInitializedAsync only sets a single
 * breadcrumb before deferring to the base implementation, and BuildRenderTree lays out four
 * full-width grid items in a fixed order.
 */
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;


namespace MemberManager.MemberPortal.Client.Pages.JobRequests;

/// <summary>
/// The route takes no parameters or query values, so the page shows the same content however it is
/// reached.
/// </summary>
[Route("/jobs-confirmation")]
public class JobRequestsConfirmation : MemberPortalComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<MudGrid>(0);
        // Every item below is xs 12, so each takes a full row and SpaceEvenly has no spare
        // horizontal space to distribute.
        __builder.AddComponentParameter(1, "Justify", MudBlazor.Justify.SpaceEvenly);
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<MudItem>(3);
            __builder2.AddComponentParameter(4, "xs", 12);
            __builder2.AddAttribute(5, "ChildContent", (RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<MudText>(6);
                __builder3.AddComponentParameter(7, "Typo", MudBlazor.Typo.h4);
                __builder3.AddAttribute(8, "ChildContent", (RenderFragment)((__builder4) =>
                {
                    __builder4.AddContent(9, "Jobs Confirmation");
                }
                ));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            // These whitespace markup nodes between items add no visible content; they only keep
            // spacing text in the output.
            __builder2.AddMarkupContent(10, "\r\n    ");
            __builder2.OpenComponent<MudItem>(11);
            __builder2.AddComponentParameter(12, "xs", 12);
            __builder2.AddAttribute(13, "ChildContent", (RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<MudAlert>(14);
                __builder3.AddComponentParameter(15, "Variant", MudBlazor.Variant.Outlined);
                __builder3.AddComponentParameter(16, "Severity", MudBlazor.Severity.Success);
                __builder3.AddAttribute(17, "ChildContent", (RenderFragment)((__builder4) =>
                {
                    __builder4.OpenComponent<MudText>(18);
                    __builder4.AddComponentParameter(19, "Typo", MudBlazor.Typo.body1);
                    __builder4.AddAttribute(20, "ChildContent", (RenderFragment)((__builder5) =>
                    {
                        __builder5.AddContent(21, "Your Job Request Bids were successfully submitted.");
                    }
                    ));
                    __builder4.CloseComponent();
                }
                ));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(22, "\r\n    ");
            __builder2.OpenComponent<MudItem>(23);
            __builder2.AddComponentParameter(24, "xs", 12);
            __builder2.AddAttribute(25, "ChildContent", (RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<MudText>(26);
                __builder3.AddComponentParameter(27, "Typo", MudBlazor.Typo.body2);
                __builder3.AddAttribute(28, "ChildContent", (RenderFragment)((__builder4) =>
                {
                    // The strong tag renders as HTML because AddMarkupContent, unlike AddContent,
                    // does not encode its string.
                    __builder4.AddMarkupContent(29, "<strong>Submitting bids again will overwrite your current submission.</strong>");
                }
                ));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(30, "\r\n    ");
            __builder2.OpenComponent<MudItem>(31);
            __builder2.AddComponentParameter(32, "xs", 12);
            __builder2.AddAttribute(33, "ChildContent", (RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<MudButton>(34);
                __builder3.AddComponentParameter(35, "Variant", MudBlazor.Variant.Filled);
                __builder3.AddComponentParameter(36, "Color", MudBlazor.Color.Primary);
                // ButtonType.Button makes it a plain button, so clicking never submits an
                // enclosing form; the only action is the OnClick handler.
                __builder3.AddComponentParameter(37, "ButtonType", MudBlazor.ButtonType.Button);
                // "Home" is a relative URI, so NavigationManager resolves it against the app's
                // base URI; creating the callback with this as receiver re-renders this component
                // after the handler runs.
                __builder3.AddComponentParameter(38, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Navigation.NavigateTo("Home")));
                __builder3.AddAttribute(39, "ChildContent", (RenderFragment)((__builder4) =>
                {
                    __builder4.AddContent(40, "Ok");
                }
                ));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
    }

    protected override Task OnInitializedAsync()
    {
        // A single breadcrumb with a null href and disabled set to true marks the current page
        // without making it a link.
        SetBreadcrumbs(
              new BreadcrumbItem("Jobs Confirmation", null, true)
              );

        // The breadcrumb is set first, then the base initialisation still runs and its task is
        // returned unchanged.
        return base.OnInitializedAsync();
    }
}
