/*
 * Shows a country's localized display name for an ISO code by delegating the rendering to
 * NullableTextDisplay. Its own typography, null-text and warning-color parameters are forwarded
 * unchanged. GetCountryName computes the text on every render, and only non-blank codes go through
 * the injected country service.
 */
using MemberManager.Common.Services.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.DisplayComponents;

public class CountryNameDisplay : ComponentBase
{
    [Parameter] public string CountryIsoCode { get; set; } = string.Empty;
    [Parameter] public string NullText { get; set; } = "N/A";
    [Parameter] public Color WarningColor { get; set; } = Color.Warning;
    [Parameter] public bool ShowWarningColorWhenNull { get; set; } = false;
    [Parameter] public Typo Typo { get; set; } = Typo.body1;
    /// <summary>
    /// Set by dependency injection before rendering; default! only silences the nullability
    /// warning.
    /// </summary>
    [Inject] public ICountryService CountryService { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<NullableTextDisplay>(0);
        builder.AddComponentParameter(1, "Text", GetCountryName());
        builder.AddComponentParameter(2, "Typo", Typo);
        builder.AddComponentParameter(3, "NullText", NullText);
        builder.AddComponentParameter(4, "WarningColor", WarningColor);
        builder.AddComponentParameter(5, "ShowWarningColorWhenNull", ShowWarningColorWhenNull);
        builder.CloseComponent();
    }

    private string GetCountryName()
    {
        if(String.IsNullOrWhiteSpace(CountryIsoCode))
        {
            // Null, empty or whitespace codes skip the service lookup and are passed through as
            // the text unchanged.
            return CountryIsoCode;
        }

        return CountryService.GetLocalizedCountryDisplayName(CountryIsoCode);
    }
}
