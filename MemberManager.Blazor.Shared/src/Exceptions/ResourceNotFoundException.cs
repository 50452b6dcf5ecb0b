namespace RALVIRIA.Core.Exceptions;

/// <summary>
/// An exception thrown when a requested resource does not exist.
/// </summary>
public class ResourceNotFoundException : Exception
{
}
