namespace MemberManager.Common.Extensions;

/// <summary>
/// Provides extension methods for <see cref="System.Decimal" />.
/// </summary>
public static class DecimalExtensions
{
    /// <summary>
    ///     Rounds a decimal value to 2 decimal places.
    /// </summary>
    /// <param name="value">The value to round.</param>
    public static decimal ToTwoDecimalPlaces(this decimal value) => Math.Round(value, 2);

    /// <summary>
    ///     Rounds a nullable decimal value to 2 decimal places.
    /// </summary>
    /// <param name="value">The value to round.</param>
    public static decimal? ToTwoDecimalPlaces(this decimal? value)
    {
        if (value is not null)
        {
            // Math.Round defaults to banker's rounding: 2.345 becomes 2.34 and 2.355 becomes 2.36.
            return Math.Round(value.Value, 2);
        }

        return null;
    }
}
