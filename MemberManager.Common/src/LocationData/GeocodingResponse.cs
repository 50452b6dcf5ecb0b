using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace MemberManager.Common.LocationData;

/// <summary>
/// Represents the Geocoding response from Google Maps API.
/// </summary>
public class GeocodingResponse : GoogleMapsApiResponseBase
{
    /// <summary>
    /// Gets or sets an array of GeocodingResult objects.
    /// </summary>
    [JsonProperty("results"), JsonPropertyName("results")]
    public List<GeocodingResult> Results { get; set; } = default!;
}
