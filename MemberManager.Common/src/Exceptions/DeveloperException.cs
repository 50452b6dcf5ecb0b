namespace MemberManager.Common.Exceptions;

/// <summary>
/// An exception that is thrown when a developer error has been encountered.
/// </summary>
public class DeveloperException : Exception
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DeveloperException" /> class.
    /// </summary>
    public DeveloperException() : base("A developer error has been thrown.")
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DeveloperException" /> class, setting the <see cref="Exception.Message" />.
    /// </summary>
    /// <param name="message">-</param>
    public DeveloperException(string message) : base(message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DeveloperException" /> class, setting the <see cref="Exception.Message" /> and <see cref="Exception.InnerException" />.
    /// </summary>
    /// <param name="message">-</param>
    /// <param name="innerException">-</param>
    public DeveloperException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
