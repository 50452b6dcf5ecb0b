using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace MemberManager.Common.LocationData;

/// <summary>
/// Represents the LatLongComponent object from the Geocoding Response API.
/// </summary>
public class LatLongComponent
{
    /// <summary>
    /// Gets or sets the north-south (latitude) position of this location.
    /// </summary>
    [JsonProperty("lat"), JsonPropertyName("lat")]
    public double Latitude { get; set; }

    /// <summary>
    /// Gets or sets the east-west (longitude) position of this location.
    /// </summary>
    [JsonProperty("lng"), JsonPropertyName("lng")]
    public double Longitude { get; set; }
}
