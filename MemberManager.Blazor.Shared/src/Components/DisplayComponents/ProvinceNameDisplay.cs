/*
 * Looks up the localized name of a province from its ISO code through the injected IRegionService
 * and displays it through NullableTextDisplay. The name is always shown inline, and the
 * placeholder and warning settings are passed straight through.
 */
using MemberManager.Common.Services.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.DisplayComponents;

public class ProvinceNameDisplay : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<NullableTextDisplay>(0);
        __builder.AddComponentParameter(1, nameof(NullableTextDisplay.Text), GetProvinceName());
        __builder.AddComponentParameter(2, nameof(NullableTextDisplay.Typo), Typo);
        __builder.AddComponentParameter(3, nameof(NullableTextDisplay.NullText), NullText);
        __builder.AddComponentParameter(4, nameof(NullableTextDisplay.WarningColor), WarningColor);
        __builder.AddComponentParameter(5, nameof(NullableTextDisplay.ShowWarningColorWhenNull), ShowWarningColorWhenNull);
        __builder.AddComponentParameter(6, nameof(NullableTextDisplay.DisplayInline), true);
        __builder.CloseComponent();
    }

    [Parameter]
    public bool ShowWarningColorWhenNull { get; set; } = false;
    [Parameter]
    public string NullText { get; set; } = "N/A";
    [Parameter]
    public Color WarningColor { get; set; } = Color.Warning;
    /// <summary>
    /// This has no initializer, so unless a caller sets it, the enum's default value is forwarded
    /// in place of the body1 that NullableTextDisplay would otherwise use.
    /// </summary>
    [Parameter]
    public Typo Typo { get; set; }
    [Parameter]
    public string ProvinceIsoCode { get; set; } = string.Empty;

	[Inject]
	public IRegionService RegionService { get; set; }

    private string GetProvinceName()
    {
        // A blank code skips the service call and is passed on unchanged, so NullableTextDisplay
        // shows NullText for it.
        if (string.IsNullOrWhiteSpace(ProvinceIsoCode))
            return ProvinceIsoCode;
        return RegionService.GetLocalizedRegionDisplayNameByIsoCode(ProvinceIsoCode);
    }
}
