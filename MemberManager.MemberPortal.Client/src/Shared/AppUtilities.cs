using MemberManager.Blazor.Shared.Exceptions;

namespace MemberManager.MemberPortal.Client.Shared;

/// <summary>
/// Helpers shared by the portal's pages.
/// </summary>
public static class AppUtilities
{
    /// <summary>
    /// The text shown in place of a component whose rendering threw: the server's detail for a
    /// failed API call, otherwise the exception's message.
    /// </summary>
    public static string GetComponentRenderErrorMessage(Exception exception) =>
        exception is ServerApiException serverApiException
            ? serverApiException.ErrorResponse?.Detail ?? serverApiException.Message
            : $"Sorry, there was an error: {exception.Message}";
}
