// Stand-in for the GoogleMapsComponents.Maps types of the NuGet package BlazorGoogleMaps, which is
// not served here: only the members LatLongChooserModal calls. Nothing is drawn.

using Microsoft.JSInterop;

namespace GoogleMapsComponents.Maps;

public enum MapTypeId
{
    Roadmap
}

public class LatLngLiteral
{
    public double Lat { get; set; }
    public double Lng { get; set; }
}

public class MapOptions
{
    public bool? MapTypeControl { get; set; }
    public bool? StreetViewControl { get; set; }
    public int? Zoom { get; set; }
    public LatLngLiteral? Center { get; set; }
    public MapTypeId? MapTypeId { get; set; }
}

/// <summary>
/// The map's interop object; with no map drawn, no events are raised.
/// </summary>
public class Map
{
    public Task AddListener<T>(string eventName, Action<T> handler) => Task.CompletedTask;

    public Task PanTo(LatLngLiteral latLng) => Task.CompletedTask;
}

public class MarkerOptions
{
    public LatLngLiteral? Position { get; set; }
    public Map? Map { get; set; }
    public bool? Draggable { get; set; }
}

public class Marker : IDisposable, IAsyncDisposable
{
    public static Task<Marker> CreateAsync(IJSRuntime jsRuntime, MarkerOptions? opts = null) => Task.FromResult(new Marker());

    public Task SetMap(Map? map) => Task.CompletedTask;

    public void Dispose()
    {
    }

    public ValueTask DisposeAsync() => ValueTask.CompletedTask;
}

public class MouseEvent
{
    public LatLngLiteral LatLng { get; set; } = new();

    public Task Stop() => Task.CompletedTask;
}
