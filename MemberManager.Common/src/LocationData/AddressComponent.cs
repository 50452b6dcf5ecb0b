using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace MemberManager.Common.LocationData;

/// <summary>
/// Represents the AddressComponent object from the Geocoding API.
/// </summary>
public class AddressComponent
{
    /// <summary>
    /// Gets or sets the name of this address component.
    /// </summary>
    [JsonProperty("long_name"), JsonPropertyName("long_name")]
    public string LongName { get; set; } = default!;

    /// <summary>
    /// Gets or sets the short name of the current address component.
    /// </summary>
    [JsonProperty("short_name"), JsonPropertyName("short_name")]
    public string ShortName { get; set; } = default!;

    /// <summary>
    /// Gets or sets an array of strings denoting the type of the current address component.
    /// </summary>
    [JsonProperty("types"), JsonPropertyName("types")]
    public List<string> Types { get; set; } = default!;
}
