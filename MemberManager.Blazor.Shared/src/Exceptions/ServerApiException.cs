using MemberManager.Blazor.Shared.Models;

namespace MemberManager.Blazor.Shared.Exceptions;

/// <summary>
/// Defines a common base class for all exceptions thrown by the client during server API operations.
/// </summary>
public class ServerApiException : Exception
{
    public ServerApiException()
    {
    }

    /// <summary>
    /// The server's detail text becomes the message, and the full response is kept for callers to
    /// inspect.
    /// </summary>
    public ServerApiException(ServerErrorResponse errorResponse)
        : base(errorResponse.Detail)
    {
        ErrorResponse = errorResponse;
    }

    public ServerApiException(ServerErrorResponse errorResponse, Exception innerException)
        : base(errorResponse.Detail, innerException)
    {
        ErrorResponse = errorResponse;
    }

    /// <summary>
    /// Built from text alone, ErrorResponse stays null, so handlers must check it.
    /// </summary>
    public ServerApiException(string message)
        : base(message)
    {
    }

    public ServerApiException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    public ServerErrorResponse? ErrorResponse { get; set; }
}
