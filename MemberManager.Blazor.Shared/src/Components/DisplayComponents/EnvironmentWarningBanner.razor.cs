/*
 * Shows an alert banner containing the current environment name on every environment except
 * production, where it renders nothing. The injected settings decide both whether anything appears
 * and what text it shows. The banner is a MudAlert with its icon turned off, wrapping a MudText
 * whose typography comes from the Typo parameter. Severity, variant, class and content alignment
 * are passed straight through from parameters.
 */
using MemberManager.Common.Configuration;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.DisplayComponents;

public class EnvironmentWarningBanner : ComponentBase
{
    [Parameter] public Variant Variant { get; set; } = Variant.Filled;
    [Parameter] public Typo Typo { get; set; } = Typo.h5;
    [Parameter] public Severity Severity { get; set; } = Severity.Error;
    /// <summary>
    /// A caller-supplied Class replaces this default entirely rather than adding to it.
    /// </summary>
    [Parameter] public string Class { get; set; } = "mud-width-full mb-5";
    [Parameter] public HorizontalAlignment ContentAlignment { get; set; }
    [Inject] public EnvironmentInformationSettings EnvironmentInformation { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (EnvironmentInformation.IsProduction)
        {
            // Returning before any builder call leaves the render tree empty in production.
            return;
        }

        builder.OpenComponent<MudAlert>(0);
        builder.AddComponentParameter(1, "Severity", Severity);
        builder.AddComponentParameter(2, "Variant", Variant);
        builder.AddComponentParameter(3, "Class", Class);
        builder.AddComponentParameter(4, "NoIcon", true);
        builder.AddComponentParameter(5, "ContentAlignment", ContentAlignment);
        // The nested content fragments continue the numbering from 7 to 10, so every frame in this
        // method has its own constant sequence number.
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(alertContent =>
        {
            alertContent.OpenComponent<MudText>(7);
            alertContent.AddComponentParameter(8, "Typo", Typo);
            alertContent.AddAttribute(9, "ChildContent", (RenderFragment)(textContent => textContent.AddContent(10, EnvironmentInformation.EnvironmentName)));
            alertContent.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
