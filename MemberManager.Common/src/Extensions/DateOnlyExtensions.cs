using System.Diagnostics.CodeAnalysis;

namespace MemberManager.Common.Extensions;

/// <summary>
/// Provides extension methods for <see cref="System.DateOnly" />.
/// </summary>
[SuppressMessage("Design", "CA1062:Validate arguments of public methods", Justification = "False positive on extension methods handling nullable types")]
public static class DateOnlyExtensions
{
    /// <summary>
    /// Gets date value as month starting dates (ex, 2023-01-01, instead of 2023-01-27)
    /// </summary>
    public static DateOnly ToFirstOfMonth(this DateOnly value) => new DateOnly(value.Year, value.Month, 1);

    /// <summary>
    /// Converts the current DateTime only return <see cref="DateOnly" />.
    /// </summary>
    public static DateOnly Today() => DateOnly.FromDateTime(DateTime.Now);

    /// <summary>
    /// Gets a consistent date string of "yyyy-MM-dd" formatted date.
    /// </summary>
    /// <param name="value">The <see cref="DateOnly" /> value.</param>
    public static string ToReportFormatString(this DateOnly value) => value.ToString("yyyy-MM-dd");

    /// <summary>
    /// Converts the value to a <see cref="DateTimeOffset" />.
    /// </summary>
    public static DateTimeOffset? ToDateTimeOffset(this DateOnly? value)
    {
        // Null stays null; otherwise it uses the non-nullable overload below.
        return value?.ToDateTimeOffset();
    }

    /// <summary>
    /// Converts the value to a <see cref="DateTimeOffset" />.
    /// </summary>
    public static DateTimeOffset ToDateTimeOffset(this DateOnly value)
    {
        // The DateTime has Unspecified kind, so the offset is the local machine's offset at that
        // midnight.
        return new DateTimeOffset(value.ToDateTime(TimeOnly.MinValue));
    }
}
