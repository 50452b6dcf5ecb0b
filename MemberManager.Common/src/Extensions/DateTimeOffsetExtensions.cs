using System.Diagnostics.CodeAnalysis;

namespace MemberManager.Common.Extensions;

/// <summary>
/// Provides extension methods for the <see cref="DateTimeOffset" /> and <see cref="DateTimeOffset?" />.
/// </summary>
[SuppressMessage("Design", "CA1062:Validate arguments of public methods", Justification = "False positive on extension methods handling nullable types")]
public static class DateTimeOffsetExtensions
{
    /// <summary>
    /// Gets date value as month starting dates (ex, 2023-01-01, instead of 2023-01-27).
    /// </summary>
    public static DateTimeOffset? ToFirstOfMonth(this DateTimeOffset? value)
    {
        if (value is null)
        {
            return null;
        }

        return value.Value.ToFirstOfMonth();
    }

    /// <summary>
    /// Gets date value as month starting dates (ex, 2023-01-01, instead of 2023-01-27).
    /// </summary>
    public static DateTimeOffset ToFirstOfMonth(this DateTimeOffset value)
    {
        // The wall-clock date is used and the original offset is kept, so no time-zone conversion
        // happens.
        return new DateTimeOffset(value.DateTime.ToFirstOfMonth(), value.Offset);
    }

    /// <summary>
    /// Converts the specified date to be midnight at the current day (ex, 2023-01-27 00:00 +00:00).
    /// </summary>
    public static DateTimeOffset ToMidnight(this DateTimeOffset value) =>
        new DateTimeOffset(new DateTime(value.Year, value.Month, value.Day, 0, 0, 0), value.Offset);

    /// <summary>
    /// Converts the specified date to be at the very end of the current day (ex, 2023-01-27 23:59 +00:00).
    /// </summary>
    public static DateTimeOffset ToEndOfDay(this DateTimeOffset value) =>
        new DateTimeOffset(new DateTime(value.Year, value.Month, value.Day, 23, 59, 59), value.Offset);

    /// <summary>
    /// Converts the value to a <see cref="DateOnly" />.
    /// </summary>
    public static DateOnly ToDateOnly(this DateTimeOffset value)
    {
        // Uses the wall-clock DateTime, not UtcDateTime; 2023-01-27 23:00 -05:00 gives 2023-01-27.
        return DateOnly.FromDateTime(value.DateTime);
    }

    /// <summary>
    /// Converts the value to a <see cref="TimeOnly" />.
    /// </summary>
    public static TimeOnly ToTimeOnly(this DateTimeOffset value)
    {
        return TimeOnly.FromDateTime(value.DateTime);
    }

    /// <summary>
    /// Gets a consistent date string of "yyyy-MM-dd" date.
    /// </summary>
    /// <param name="value">The <see cref="DateTimeOffset" /> value.</param>
    public static string ToReportFormatString(this DateTimeOffset value) => value.ToString("yyyy-MM-dd");
}
