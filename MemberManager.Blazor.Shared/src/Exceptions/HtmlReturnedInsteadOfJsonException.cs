namespace MemberManager.Blazor.Shared.Exceptions;

/// <summary>
/// An exception thrown by the client when the server returns an HTML document instead of the expected JSON response.
/// When this happens, it's likely that the application has failed silently and the server has returned the default
/// 404 document or similar. There should be some additional server logging to tell us why this happened.
/// </summary>
public class HtmlReturnedInsteadOfJsonException : ServerUnavailableException
{
    public HtmlReturnedInsteadOfJsonException()
    {
    }

    /// <summary>
    /// The URI goes into the message so logs show which request returned a page instead of data.
    /// </summary>
    public HtmlReturnedInsteadOfJsonException(Uri uri)
        : base($"Server did not return data when sending request to {uri}")
    {
        Uri = uri;
    }

    public HtmlReturnedInsteadOfJsonException(HttpMethod method, Uri uri)
        : base($"Server did not return data when sending {method} request to {uri}")
    {
        // Both stay settable and nullable, as the parameterless constructor leaves them unset.
        HttpMethod = method;
        Uri = uri;
    }

    public HttpMethod? HttpMethod { get; set; }
    public Uri? Uri { get; set; }
}
