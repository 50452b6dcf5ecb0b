using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace MemberManager.Common.LocationData;

/// <summary>
/// Represents the GeometryComponent object from the Geocoding Response API.
/// </summary>
public class GeometryComponent
{
    /// <summary>
    /// Gets or sets the location of this result (use this result as your application's standard location model).
    /// </summary>
    [JsonProperty("location"), JsonPropertyName("location")]
    public LatLongComponent Location { get; set; } = default!;

    /// <summary>
    /// Gets or sets the type of location this geometry specifies.
    /// <para>Values: ROOFTOP, RANGE_INTERPOLATED, GEOMETRIC_CENTER or APPROXIMATE.</para>
    /// </summary>
    [JsonProperty("location_type"), JsonPropertyName("location_type")]
    public string LocationType { get; set; } = default!;

    /// <summary>
    /// Gets or sets the recommended viewport for displaying the returned result.
    /// - Appears for ROOFTOP, RANGE_INTERPOLATED, and GEOMETRIC_CENTER results, but not for APPROXIMATE results.
    /// - May appear for relatively large or complex results, such as large administrative areas.
    /// </summary>
    [JsonProperty("bounds"), JsonPropertyName("bounds")]
    public BoundsComponent Bounds { get; set; } = default!;

    /// <summary>
    /// Gets or sets the bounding box which can fully contain the returned result.
    /// - Note that these bounds may not match the recommended viewport. (For example, San Francisco includes the Farallon islands,
    ///     which are technically part of the city, but probably should not be returned in the viewport.)
    /// </summary>
    [JsonProperty("viewport"), JsonPropertyName("viewport")]
    public BoundsComponent Viewport { get; set; } = default!;
}
