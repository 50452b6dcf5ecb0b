using System.Net;

namespace MemberManager.Blazor.Shared.Models;

/// <summary>
/// Represents an HTTP error sent from a server
/// </summary>
public class ServerErrorResponse
{
    public string? Type { get; set; }
    public string? Title { get; set; }
    /// <summary>
    /// Deserialized as an HttpStatusCode, so a numeric "status" in the error body maps directly.
    /// </summary>
    public HttpStatusCode Status { get; set; }
    public string? Detail { get; set; }
    public string? TraceId { get; set; }
}
