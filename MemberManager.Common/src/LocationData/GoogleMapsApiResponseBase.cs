using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace MemberManager.Common.LocationData;

/// <summary>
/// Represents the base Google Maps API response.
/// </summary>
public abstract class GoogleMapsApiResponseBase
{
    /// <summary>
    /// Only Ok, ZeroResults and RequestDenied are read by the flags below; the other status strings
    /// are kept for reference and have no property of their own.
    /// </summary>
    private const string OkStatus = "OK";
    private const string ZeroResultsStatus = "ZERO_RESULTS";
    private const string InvalidRequestStatus = "INVALID_REQUEST";
    private const string OverQueryLimitStatus = "OVER_QUERY_LIMIT";
    private const string RequestDeniedStatus = "REQUEST_DENIED";
    private const string UnknownErrorStatus = "UNKNOWN_ERROR";

    /// <summary>
    /// Gets or sets the Maps API specific status information.
    /// </summary>
    [JsonProperty("status"), JsonPropertyName("status")]
    public string Status { get; set; } = default!;

    /// <summary>
    /// Gets or sets an error message describing the possible cause of the error.
    /// </summary>
    [JsonProperty("error_message"), JsonPropertyName("error_message")]
    public string ErrorMessage { get; set; } = default!;

    /// <summary>
    /// Indicates if the request was successful.
    /// </summary>
    public bool IsSuccess => string.Equals(Status, OkStatus, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Indicates if the search was successful but nothing was returned.
    /// </summary>
    public bool IsEmptyResults => string.Equals(Status, ZeroResultsStatus, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Indicates if the invocation was denied.
    /// </summary>
    public bool IsRequestDeniedResult => string.Equals(Status, RequestDeniedStatus, StringComparison.OrdinalIgnoreCase);
}
