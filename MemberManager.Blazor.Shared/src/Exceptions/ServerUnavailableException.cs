namespace MemberManager.Blazor.Shared.Exceptions;

/// <summary>
/// An exception thrown by the client when the server API is unavailable.
/// </summary>
public class ServerUnavailableException : ServerApiException
{
    public ServerUnavailableException()
    {
    }

    /// <summary>
    /// Derives from ServerApiException, so catching the base also catches unavailability and the
    /// HTML-instead-of-JSON case.
    /// </summary>
    public ServerUnavailableException(string message) : base(message)
    {
    }
}
