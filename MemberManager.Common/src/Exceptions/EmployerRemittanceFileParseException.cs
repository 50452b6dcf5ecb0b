namespace MemberManager.Common.Exceptions;

/// <summary>
/// Represents an error when the remittance file cannot be parsed.
/// </summary>
public class EmployerRemittanceFileParseException : Exception
{
    /// <summary>
    /// Initializes a new instance of the <see cref="EmployerRemittanceFileParseException" /> class.
    /// </summary>
    public EmployerRemittanceFileParseException() : base("Invalid data was found in the remittance file")
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EmployerRemittanceFileParseException" /> class, setting the <see cref="Exception.Message" />.
    /// </summary>
    /// <param name="message">-</param>
    public EmployerRemittanceFileParseException(string message) : base(message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EmployerRemittanceFileParseException" /> class, setting the <see cref="Exception.Message" /> and <see cref="Exception.InnerException" />.
    /// </summary>
    /// <param name="message">-</param>
    /// <param name="innerException">-</param>
    public EmployerRemittanceFileParseException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
