using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace MemberManager.Common.LocationData;

/// <summary>
/// Represents the BoundsComponent object from the Geocoding Response API.
/// </summary>
public class BoundsComponent
{
    /// <summary>
    /// Gets or sets the North East location coordinates.
    /// </summary>
    [JsonProperty("northeast"), JsonPropertyName("northeast")]
    public LatLongComponent NorthEast { get; set; } = default!;

    /// <summary>
    /// Gets or sets the South West location coordinates.
    /// </summary>
    [JsonProperty("southwest"), JsonPropertyName("southwest")]
    public LatLongComponent SouthWest { get; set; } = default!;
}
