namespace MemberManager.Common.Extensions;

/// <summary>
/// Provides extension methods for the <see cref="DateTime" /> .
/// </summary>
public static class DateTimeExtensions
{
    /// <summary>
    /// Gets date value as year starting dates (ex, 2023-01-01 instead of 2023-01-27).
    /// </summary>
    public static DateTime ToStartOfYear(this DateTime value) => new DateTime(value.Year, 1, 1);

    /// <summary>
    /// Gets date value as year ending dates (ex, 2023-12-31 23:59:59 instead of 2023-07-03).
    /// </summary>
    public static DateTime ToEndOfYear(this DateTime value) => new DateTime(value.Year, 12, 31, 23, 59, 59);

    /// <summary>
    /// Gets date value as month starting dates (ex, 2023-01-01 instead of 2023-01-27).
    /// </summary>
    public static DateTime ToFirstOfMonth(this DateTime value) => new DateTime(value.Year, value.Month, 1);

    /// <summary>
    /// Gets date value as month ending dates (ex, 2023-01-31 instead of 2023-01-27).
    /// </summary>
    public static DateTime ToLastOfMonth(this DateTime value) => new DateTime(value.Year, value.Month, DateTime.DaysInMonth(value.Year, value.Month));

    /// <summary>
    /// Converts a <see cref="DateTime" /> to a <see cref="DateOnly" />.
    /// </summary>
    /// <param name="value">The date.</param>
    public static DateOnly ToDateOnly(this DateTime value)
    {
        return DateOnly.FromDateTime(value);
    }

    /// <summary>
    /// Converts a <see cref="DateTime" />? to a <see cref="DateOnly" />?.
    /// </summary>
    /// <param name="value">The date.</param>
    public static DateOnly? ToDateOnly(this DateTime? value)
    {
        if (value is null)
        {
            return null;
        }

        return DateOnly.FromDateTime(value.Value);
    }

    /// <summary>
    /// Converts a <see cref="DateTime" /> to a <see cref="TimeOnly" />.
    /// </summary>
    /// <param name="value">The date.</param>
    public static TimeOnly ToTimeOnly(this DateTime value)
    {
        return TimeOnly.FromDateTime(value);
    }

    /// <summary>
    /// Gets a consistent date string of "yyyy-MM-dd" date.
    /// </summary>
    /// <param name="value">The <see cref="DateTime" /> value.</param>
    public static string ToReportFormatString(this DateTime value) => value.ToString("yyyy-MM-dd");

    /// <summary>
    /// Converts the specified date to be midnight at the current day (ex, 2023-01-27 00:00).
    /// </summary>
    public static DateTime ToMidnight(this DateTime value) => new DateTime(value.Year, value.Month, value.Day, 0, 0, 0);

    /// <summary>
    /// Converts the specified date to be at the very end of the current day (ex, 2023-01-27 23:59).
    /// </summary>
    public static DateTime ToEndOfDay(this DateTime value) => new DateTime(value.Year, value.Month, value.Day, 23, 59, 59);
}
