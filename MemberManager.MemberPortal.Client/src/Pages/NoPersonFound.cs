/*
 * Shows a fixed error heading at /no-person telling the user their profile could not be loaded and
 * to contact support.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using MemberManager.MemberPortal.Client.Shared;

namespace MemberManager.MemberPortal.Client.Pages;

[Route("/no-person")]
public class NoPersonFound : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudText>(0);
        builder.AddComponentParameter(1, "Typo", Typo.h2);
        builder.AddComponentParameter(2, "Color", Color.Error);
        // AddMarkupContent inserts the sentence as raw markup rather than encoded text.
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(text =>
            text.AddMarkupContent(4, "Sorry, but we seem to be unable to load your profile information. Please contact support.")));
        builder.CloseComponent();
    }
}
