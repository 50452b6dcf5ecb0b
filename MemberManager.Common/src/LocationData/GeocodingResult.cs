using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace MemberManager.Common.LocationData;

/// <summary>
/// Represents the GeocodeResult object from the Geocoding Response API.
/// </summary>
public class GeocodingResult
{
    /// <summary>
    /// Gets or sets an array of GeocodingAddressComponent objects.
    /// </summary>
    [JsonProperty("address_components"), JsonPropertyName("address_components")]
    public List<AddressComponent> AddressComponents { get; set; } = default!;

    /// <summary>
    /// Gets or sets a human-readable address of this location.
    /// </summary>
    [JsonProperty("formatted_address"), JsonPropertyName("formatted_address")]
    public string FormattedAddress { get; set; } = default!;

    /// <summary>
    /// Gets or sets a unique unique identifier that can be used with other Google APIs.
    /// </summary>
    [JsonProperty("place_id"), JsonPropertyName("place_id")]
    public string PlaceId { get; set; } = default!;

    /// <summary>
    /// Gets or sets an array of strings denoting the type of the returned geographic object.
    /// </summary>
    [JsonProperty("types"), JsonPropertyName("types")]
    public List<string> Types { get; set; } = default!;

    /// <summary>
    /// Gets or sets the GeocodingGeometry object for this result.
    /// </summary>
    [JsonProperty("geometry"), JsonPropertyName("geometry")]
    public GeometryComponent Geometry { get; set; } = default!;
}
