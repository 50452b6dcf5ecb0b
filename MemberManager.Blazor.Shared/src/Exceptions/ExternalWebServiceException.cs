using System.Net;

namespace RALVIRIA.Core.Exceptions;

/// <summary>
/// An exception thrown when an external web service that the server calls fails.
/// </summary>
public class ExternalWebServiceException : Exception
{
    public ExternalWebServiceException(string message, HttpStatusCode statusCode) : base(message)
    {
        StatusCode = statusCode;
    }

    public HttpStatusCode StatusCode { get; }
}
