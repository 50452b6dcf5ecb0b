// Stand-in for the GoogleMap component of the NuGet package BlazorGoogleMaps (GoogleMapsComponents),
// which is not served here. A map renderer is not rebuilt: it renders a plain div, no map.

using GoogleMapsComponents.Maps;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace GoogleMapsComponents;

/// <summary>
/// Renders an empty div of the given height and raises OnAfterInit after the first render.
/// </summary>
public class GoogleMap : ComponentBase, IDisposable
{
    [Inject] public IJSRuntime JsRuntime { get; protected set; } = default!;

    [Parameter] public string? Id { get; set; }

    [Parameter] public string? Height { get; set; }

    [Parameter] public MapOptions? Options { get; set; }

    [Parameter] public EventCallback OnAfterInit { get; set; }

    public Map InteropObject { get; } = new();

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender) await OnAfterInit.InvokeAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "id", Id);
        builder.AddAttribute(2, "style", $"height: {Height}");
        builder.CloseElement();
    }

    public void Dispose()
    {
    }
}
