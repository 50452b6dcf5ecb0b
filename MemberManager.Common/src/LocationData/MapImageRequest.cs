using System.ComponentModel.DataAnnotations;

namespace MemberManager.Common.LocationData;

/// <summary>
/// Represents a static map image download request.
/// <para>https://developers.google.com/maps/documentation/maps-static/overview#ImageFormats.</para>
/// </summary>
public class MapImageRequest
{
    /// <summary>
    /// Gets or sets an address string for the center point of the map.
    /// </summary>
    [Required(AllowEmptyStrings = false)]
    [StringLength(2000)]
    public string Address { get; set; } = default!;

    /// <summary>
    /// Gets or sets the zoom level of the map.
    /// </summary>
    [Range(1, 20)]
    public int ZoomLevel { get; set; } = 15;

    /// <summary>
    /// Gets or sets the desired height of the image in pixels.
    /// </summary>
    [Range(150, 1024)]
    public int DesiredHeight { get; set; } = 640;

    /// <summary>
    /// Gets or sets the desired width of the image in pixels.
    /// </summary>
    [Range(150, 1024)]
    public int DesiredWidth { get; set; } = 640;

    /// <summary>
    /// Gets or sets a value indicating whether or not the requested image will be twice the size of the specified measurements.
    /// </summary>
    public bool IsDoubleScaleRequested { get; set; }
}
