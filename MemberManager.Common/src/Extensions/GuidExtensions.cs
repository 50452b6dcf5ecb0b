using System.Runtime.CompilerServices;

namespace MemberManager.Common.Extensions;

/// <summary>
/// Provides extension methods for type <see cref="Guid" />.
/// </summary>
public static class GuidExtensions
{
    /// <summary>
    /// Returns a GUID formatted string with enclosing brackets (ex, {2FDDA3CA-2ED0-404B-889D-C4C0506452D1}).
    /// </summary>
    /// <param name="guid">The guid.</param>
    public static string ToReportFormatString(this Guid guid)
    {
        // Guid.Empty is rejected before formatting; the "B" format wraps the value in braces.
        guid.ThrowIfEmpty();
        return guid.ToString("B");
    }

    /// <summary>
    /// Ensures that the current instance has a value other than null.
    /// </summary>
    /// <exception cref="ArgumentNullException"></exception>
    public static void ThrowIfNull(this Guid? guid, [CallerArgumentExpression(nameof(guid))] string paramName = null!)
    {
        if (!guid.HasValue)
        {
            throw new ArgumentNullException(paramName);
        }
    }

    /// <summary>
    /// Ensures that the current instance has a value other than null or empty.
    /// </summary>
    /// <exception cref="ArgumentNullException"></exception>
    /// <exception cref="ArgumentException"></exception>
    public static void ThrowIfNullOrEmpty(this Guid? guid, [CallerArgumentExpression(nameof(guid))] string paramName = null!)
    {
        // The parameter names passed here are fixed strings, so exceptions report "guid" rather
        // than the caller's expression.
        guid.ThrowIfNull(nameof(guid));
        guid!.Value.ThrowIfEmpty(nameof(guid) + "!.Value");
    }

    /// <summary>
    /// Ensures that the current instance has a value other than <see cref="Guid.Empty" />.
    /// </summary>
    /// <exception cref="ArgumentException"></exception>
    public static void ThrowIfEmpty(this Guid guid, [CallerArgumentExpression(nameof(guid))] string paramName = null!)
    {
        // Only Guid.Empty is rejected; any other value passes.
        if (guid == Guid.Empty)
        {
            throw new ArgumentException("GUID cannot be empty", paramName);
        }
    }
}
