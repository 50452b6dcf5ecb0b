/*
 * Builds the portal's welcome card: a centred logo next to an introduction, followed by a single
 * action button. The button is an anchor to Authentication/login, which the authentication page's
 * route handles with the action "login". All content is static and produced by static helper
 * methods that the card passes in as child-content fragments. The sequence numbers increase across
 * the whole file, so each literal is used only once.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

using MemberManager.MemberPortal.Client.Shared;

namespace MemberManager.MemberPortal.Client.Pages;

/// <summary>
/// Has no route of its own, so it is shown only when another component renders it.
/// </summary>
public class WelcomeMessage : MemberPortalComponentBase
{
    /// <summary>
    /// The content section uses sequence numbers 5–47 inside its fragments, which is why the
    /// actions section starts at 49.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudCard>(0);
        builder.AddComponentParameter(1, "Elevation", 6);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(card =>
        {
            card.OpenComponent<MudCardContent>(3);
            card.AddAttribute(4, "ChildContent", (RenderFragment)RenderContent);
            card.CloseComponent();

            card.OpenComponent<MudCardActions>(49);
            card.AddAttribute(50, "ChildContent", (RenderFragment)RenderActions);
            card.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The logo item sets no column size while the introduction takes 9 of MudGrid's 12 columns
    /// from the sm breakpoint up, so on small screens and wider they sit side by side.
    /// </summary>
    private static void RenderContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudGrid>(5);
        builder.AddComponentParameter(6, "Justify", Justify.Center);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(grid =>
        {
            grid.OpenComponent<MudItem>(8);
            grid.AddAttribute(9, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudImage>(10);
                // Relative path, resolved against the page's base URL.
                item.AddComponentParameter(11, "Src", "images/northfield-blue-150w-188h.png");
                item.AddComponentParameter(12, "Alt", "Northfield Guild 512");
                // With Fluid set, the 150-pixel width acts as the upper bound as the image scales
                // down on narrow screens.
                item.AddComponentParameter(13, "Width", (int?)150);
                item.AddComponentParameter(14, "ObjectFit", ObjectFit.Contain);
                item.AddComponentParameter(15, "ObjectPosition", ObjectPosition.Top);
                item.AddComponentParameter(16, "Fluid", true);
                item.CloseComponent();
            }));
            grid.CloseComponent();

            grid.OpenComponent<MudItem>(18);
            grid.AddComponentParameter(19, "sm", 9);
            grid.AddAttribute(20, "ChildContent", (RenderFragment)RenderIntroduction);
            grid.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private static void RenderIntroduction(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudText>(21);
        builder.AddComponentParameter(22, "Typo", Typo.h4);
        builder.AddAttribute(23, "ChildContent", (RenderFragment)(text =>
            text.AddMarkupContent(24, "Northfield Guild 512 Member Portal")));
        builder.CloseComponent();

        // The "flex-column" class stacks the grid's items vertically rather than in a row, and
        // "pt-6" adds top padding below the heading.
        builder.OpenComponent<MudGrid>(26);
        builder.AddComponentParameter(27, "Justify", Justify.Center);
        builder.AddComponentParameter(28, "Class", "flex-column pt-6");
        builder.AddAttribute(29, "ChildContent", (RenderFragment)(grid =>
        {
            grid.OpenComponent<MudItem>(30);
            grid.AddAttribute(31, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudText>(32);
                item.AddComponentParameter(33, "Typo", Typo.body1);
                item.AddAttribute(34, "ChildContent", (RenderFragment)(text =>
                    text.AddMarkupContent(35, "Login to manage your Northfield Guild 512 account. Get access to bid for available jobs,\r\n                            make payments, and other services online.")));
                item.CloseComponent();
            }));
            grid.CloseComponent();

            grid.OpenComponent<MudItem>(37);
            grid.AddAttribute(38, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudText>(39);
                item.AddComponentParameter(40, "Typo", Typo.body1);
                item.AddAttribute(41, "ChildContent", (RenderFragment)(text =>
                    text.AddMarkupContent(42, "If you don't have an account, click the Log in/Sign up button and select Sign Up Now.")));
                item.CloseComponent();

                item.OpenComponent<MudText>(44);
                item.AddComponentParameter(45, "Typo", Typo.body1);
                item.AddAttribute(46, "ChildContent", (RenderFragment)(text =>
                    text.AddMarkupContent(47, "<strong>Note: Registrations are no longer accepted by telephone.</strong>")));
                item.CloseComponent();
            }));
            grid.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The button fills its item, which spans 8 of 12 columns on extra-small screens and 5 from sm
    /// up, centred by the grid.
    /// </summary>
    private static void RenderActions(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudGrid>(51);
        builder.AddComponentParameter(52, "Justify", Justify.Center);
        builder.AddAttribute(53, "ChildContent", (RenderFragment)(grid =>
        {
            grid.OpenComponent<MudItem>(54);
            grid.AddComponentParameter(55, "xs", 8);
            grid.AddComponentParameter(56, "sm", 5);
            grid.AddAttribute(57, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudButton>(58);
                item.AddComponentParameter(59, "FullWidth", true);
                item.AddComponentParameter(60, "Color", Color.Primary);
                item.AddComponentParameter(61, "Variant", Variant.Filled);
                // Combined with HtmlTag "a", the button is rendered as a real link, so clicking it
                // navigates to the login route rather than raising a click handler.
                item.AddComponentParameter(62, "Href", "Authentication/login");
                item.AddComponentParameter(63, "HtmlTag", "a");
                item.AddAttribute(64, "ChildContent", (RenderFragment)(text =>
                    text.AddMarkupContent(65, "LOG IN / SIGN UP")));
                item.CloseComponent();
            }));
            grid.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
