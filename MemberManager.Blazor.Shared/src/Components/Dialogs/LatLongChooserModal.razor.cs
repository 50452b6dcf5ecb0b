/*
 * Lets the user pick a point on a Google map inside a MudBlazor dialog and returns it as the
 * dialog result. OnInitialized builds map options centred on the preset point, or on a fixed
 * default if none is given. Once the map has initialised, OnAfterMapInitAsync draws a marker for
 * any preset point and registers a click listener. Each click replaces the stored point and the
 * single marker, then pans the map. OK returns the stored point; Cancel returns no data.
 */
using MemberManager.Blazor.Shared.Components.Dialogs;
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Common.Spatial;
using GoogleMapsComponents;
using GoogleMapsComponents.Maps;
using MouseEvent = GoogleMapsComponents.Maps.MouseEvent;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Options;
using MudBlazor;
using System;
using System.Threading.Tasks;

namespace MemberManager.Blazor.Shared.Components.Dialogs;

/// <summary>
/// Provides a modal dialog that displays a Google Map control that accepts a user-picked/chosen <see cref="LatLong"/> point
/// </summary>
public class LatLongChooserModal : ComponentBase, IDisposable
{
    /// <summary>
    /// Holds the current selection. It starts as the preset point, or null, is replaced on every
    /// map click, and is what OK returns.
    /// </summary>
    private LatLong? latLong;
    /// <summary>
    /// Filled in by the component reference capture when the map renders and null before then. The
    /// null-forgiving uses rely on the init and click callbacks running only after that capture.
    /// </summary>
    private GoogleMap? googleMap;
    private MapOptions? mapOptions;
    private ErrorBoundary? componentErrorBoundary;
    /// <summary>
    /// Only one marker exists at a time. AddMarkerAsync removes this one before creating the next.
    /// </summary>
    private Marker? lastPlacedMarker;

    /// <summary>
    /// Gets or sets the pre-determined <see cref="LatLong"/> point that is displayed on the map.
    /// </summary>
    [Parameter]
    public LatLong? PreSelectedLatLong { get; set; }

    /// <summary>
    /// Gets or sets a cascading instance of the <see cref="MudDialogInstance"/> used by the MudBlazor UI framework to provide this <see cref="ComponentBase"/>
    /// </summary>
    [CascadingParameter]
    public MudDialogInstance MudDialogInstance { get; set; }

    /// <summary>
    /// Runs before the first render, so mapOptions is ready when BuildRenderTree passes it to the
    /// GoogleMap.
    /// </summary>
    protected override void OnInitialized()
    {
        if (PreSelectedLatLong is not null)
        {
            this.latLong = PreSelectedLatLong;
        }

        // Each axis falls back to a fixed default on its own. With PreSelectedLatLong null, the
        // map opens on that default centre at zoom 12.
        var mapCenter = new LatLngLiteral
        {
            Lat = PreSelectedLatLong?.Latitude ?? 53.5461, 
            Lng = PreSelectedLatLong?.Longitude ?? -113.4937
        }; // Latitude, Longitude

        mapOptions = new MapOptions()
        {
            MapTypeControl = false,
            StreetViewControl = false,
            Zoom = 12,
            Center = mapCenter,
            MapTypeId = MapTypeId.Roadmap
        };
    }

    /// <summary>
    /// Invoked through OnAfterInit, once the JavaScript map exists. Before that point, a marker or
    /// listener would have no map to attach to.
    /// </summary>
    private async Task OnAfterMapInitAsync()
    {
        if (latLong is not null)
        {
            var preSelectedMapPoint = new LatLngLiteral
            {
                Lat = latLong!.Latitude,
                Lng = latLong.Longitude
            };


            // Add a marker on the map for the LatLong
            await AddMarkerAsync(preSelectedMapPoint);
        }


        // Add a listener to the map to intercept clicks on the map and update the markers.
        await googleMap!.InteropObject.AddListener<MouseEvent>("click", this.OnGoogleMapClick);
    }

    private async Task AddMarkerAsync(LatLngLiteral googleMapLatLong)
    {
        // Clear the old marker if it exists.
        if (lastPlacedMarker is not null)
        {
            // SetMap(null) takes the marker off the map before its interop handle is released.
            await lastPlacedMarker.SetMap(null);
            await lastPlacedMarker.DisposeAsync();
        }

        // Add the new marker.
        Marker marker = await Marker.CreateAsync(googleMap!.JsRuntime, new MarkerOptions()
        {
            Position = googleMapLatLong,
            Map = googleMap.InteropObject,
            Draggable = false
        });
        // Stored so the next call, or Dispose, can remove this marker.
        lastPlacedMarker = marker;
    }

    /// <summary>
    /// Click handler registered on the map in OnAfterMapInitAsync.
    /// </summary>
    private async void OnGoogleMapClick(MouseEvent e)
    {
        // SRID 4326 marks the values as WGS 84 latitude/longitude degrees. For example, a click at
        // 10.5, -20.25 stores Latitude 10.5 and Longitude -20.25.
        this.latLong = new LatLong()
        {
            Latitude = e.LatLng.Lat,
            Longitude = e.LatLng.Lng,
            SRID = 4326
        };

        // Pans before moving the marker, so the view centres on the newly chosen point.
        await googleMap!.InteropObject.PanTo(e.LatLng);
        await this.AddMarkerAsync(e.LatLng);

        // Stops the click event from propagating further through the map's event handling.
        await e.Stop();
    }

    private void CloseAndReturnLocation()
    {
        // latLong is null if nothing was preset or clicked. In that case OK returns an Ok result
        // whose data is null.
        MudDialogInstance.Close(DialogResult.Ok(this.latLong));
    }

    private void RecoverFromError()
    {
        // Recover clears the boundary's error state so its child content renders again. If the
        // boundary reference hasn't been captured yet, nothing happens.
        componentErrorBoundary?.Recover();
    }

    /// <summary>
    /// Releases the marker before the map that owns it.
    /// </summary>
    public void Dispose()
    {
        GC.SuppressFinalize(this);

        if (lastPlacedMarker is not null)
        {
            lastPlacedMarker.SetMap(null);
            lastPlacedMarker.Dispose();
        }

        googleMap?.Dispose();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The ErrorBoundary wraps the whole dialog. An exception in rendering or handlers shows
        // UnhandledErrorDisplay in modal mode, with RecoverFromError as its recovery action.
        builder.OpenComponent<ErrorBoundary>(0);
        builder.AddAttribute(1, "ErrorContent", (RenderFragment<Exception>)(thrownError => errorBuilder =>
        {
            errorBuilder.OpenComponent<UnhandledErrorDisplay>(2);
            errorBuilder.AddAttribute(3, "Exception", thrownError);
            errorBuilder.AddAttribute(4, "IsModal", true);
            errorBuilder.AddAttribute(5, "RecoveryAction", (Action)RecoverFromError);
            errorBuilder.CloseComponent();
        }));
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.OpenComponent<MudDialog>(7);
            contentBuilder.AddAttribute(8, "TitleContent", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.OpenComponent<MudText>(9);
                titleBuilder.AddAttribute(10, "Typo", Typo.h4);
                titleBuilder.AddAttribute(11, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    textBuilder.AddContent(12, "Click any point on the map to set or update the location");
                }));
                titleBuilder.CloseComponent();
            }));
            contentBuilder.AddAttribute(13, "DialogContent", (RenderFragment)(mapBuilder =>
            {
                mapBuilder.OpenComponent<GoogleMap>(14);
                mapBuilder.AddAttribute(15, "Id", "googleMap");
                mapBuilder.AddAttribute(16, "Height", "75vh");
                mapBuilder.AddAttribute(17, "Options", mapOptions);
                mapBuilder.AddAttribute(18, "OnAfterInit", EventCallback.Factory.Create(this, OnAfterMapInitAsync));
                // Captures the rendered GoogleMap instance into googleMap. Every later map call,
                // including markers, the listener, panning and disposal, goes through this
                // reference.
                mapBuilder.AddComponentReferenceCapture(19, value => googleMap = (GoogleMap)value);
                mapBuilder.CloseComponent();
            }));
            contentBuilder.AddAttribute(20, "DialogActions", (RenderFragment)(actionsBuilder =>
            {
                actionsBuilder.OpenComponent<MudButton>(21);
                actionsBuilder.AddAttribute(22, "ButtonType", ButtonType.Button);
                actionsBuilder.AddAttribute(23, "Color", MudBlazor.Color.Success);
                actionsBuilder.AddAttribute(24, "Variant", Variant.Filled);
                actionsBuilder.AddAttribute(25, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseAndReturnLocation));
                actionsBuilder.AddAttribute(26, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    textBuilder.AddContent(27, "OK");
                }));
                actionsBuilder.CloseComponent();
                actionsBuilder.AddMarkupContent(28, "\n");
                actionsBuilder.OpenComponent<MudButton>(29);
                actionsBuilder.AddAttribute(30, "ButtonType", ButtonType.Button);
                actionsBuilder.AddAttribute(31, "Color", MudBlazor.Color.Dark);
                actionsBuilder.AddAttribute(32, "Variant", Variant.Filled);
                // Cancel closes without passing latLong, unlike OK.
                actionsBuilder.AddAttribute(33, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => MudDialogInstance.Close()));
                actionsBuilder.AddAttribute(34, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    textBuilder.AddContent(35, "Cancel");
                }));
                actionsBuilder.CloseComponent();
            }));
            contentBuilder.CloseComponent();
        }));
        // Captured so RecoverFromError can call Recover on this boundary.
        builder.AddComponentReferenceCapture(36, value => componentErrorBoundary = (ErrorBoundary)value);
        builder.CloseComponent();
    }
}
