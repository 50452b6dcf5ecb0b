// Stand-in for the member portal's server: how a route answers an error.

namespace MemberManager.Stubs.ServerApi;

/// <summary>
/// Thrown by a route or a binding; the server answers it with its status code and a
/// ServerErrorResponse body (type, title, status, detail, traceId).
/// </summary>
public class ApiException(int statusCode, string detail) : Exception(detail)
{
    public int StatusCode { get; } = statusCode;
}
