using System.Diagnostics.CodeAnalysis;
using System.Net.Mail;
using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace MemberManager.Common.Extensions;

/// <summary>
/// Provides extensions methods for the type <see cref="String" />.
/// </summary>
public static class StringExtensions
{
    /// <summary>
    /// Indicates if the current string is null, empty or only white space. <seealso cref="string.IsNullOrWhiteSpace(string?)" />
    /// </summary>
    /// <param name="value">The value to evaluate</param>
    public static bool IsNullOrWhiteSpace(this string? value)
    {
        return string.IsNullOrWhiteSpace(value);
    }

    /// <summary>
    /// Indicates if the current string is a GUID. <seealso cref="Guid.TryParse(string?,out System.Guid)" />
    /// </summary>
    /// <param name="value">The value to evaluate</param>
    public static bool IsGuid(this string value)
    {
        return !string.IsNullOrWhiteSpace(value) && Guid.TryParse(value, out _);
    }

    /// <summary>
    /// Indicates if the current string is in the format of a Canadian Social Insurance Number (aka SIN), that optionally
    /// contains dashes or spaces as separators. <seealso href="https://en.wikipedia.org/wiki/Social_Insurance_Number" />.
    /// </summary>
    /// <param name="unmaskedSin">A Social Insurance Number that can be formatted as either ###-###-### or ### ### ### or ###### or ASCII characters 0 - 9.</param>
    public static bool IsValidSocialInsuranceNumber(this string unmaskedSin)
    {
        if (string.IsNullOrWhiteSpace(unmaskedSin))
        {
            return false;
        }

        // Both the nine-digit length check and the Luhn checksum must pass; separators such as
        // dashes and spaces are ignored because only digits are kept.
        return
            unmaskedSin.ToDigitsOnly().Length == 9 &&
            IsValidLuhn(unmaskedSin.ToDigitsOnly());
    }

    /// <summary>
    /// Masks the current <paramref name="unmaskedSin" /> assuming it is a Canadian Social Insurance Number (aka SIN).
    /// <seealso href="https://en.wikipedia.org/wiki/Social_Insurance_Number" />.
    /// </summary>
    /// <param name="unmaskedSin">A Social Insurance Number.</param>
    /// <returns>A masked Social Insurance Number in the format *** *** 123</returns>
    public static string? MaskSocialInsuranceNumber(this string unmaskedSin)
    {
        if (string.IsNullOrWhiteSpace(unmaskedSin))
        {
            return null;
        }

        // Strings shorter than 4 characters or already starting with '*' are returned unchanged,
        // so masking twice is harmless.
        if (unmaskedSin.Length < 4 || unmaskedSin.StartsWith("*"))
        {
            return unmaskedSin;
        }

        // The last three characters are kept as given, so a trailing separator would show in the
        // result.
        return $"*** *** {unmaskedSin[^3..]}";
    }

    /// <summary>
    /// Removes all non-numerical characters from the current string.
    /// </summary>
    public static string? ToDigitsOnly(this string value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return null;
        }

        // Returns an empty string, not null, when the input contains no digits.
        return new string(value.Trim().Where(char.IsDigit).ToArray());
    }

    /// <summary>
    /// Indicates if the digits of the value specified pass the Luhn checksum.
    /// </summary>
    /// <param name="input">The value to test</param>
    private static bool IsValidLuhn(string input)
    {
        var isValid = false;

        if (string.IsNullOrWhiteSpace(input))
        {
            return false;
        }

        var valueDigitsOnly = input.ToDigitsOnly();

        // Guards against input with no digits, whose result is an empty string.
        if (valueDigitsOnly.Length <= 0)
        {
            return false;
        }

        // The digits are reversed so that index 0 is the check digit and every second digit from
        // the right gets doubled.
        var convertedInts = valueDigitsOnly.Select(x =>
        {
            int? i = default;

            if (int.TryParse(x.ToString(), out var x2))
            {
                i = x2;
            }

            return i;
        }).Reverse().ToArray();

        if (!convertedInts.All(x => x.HasValue))
        {
            return false;
        }

        // Even indexes, counting from the right starting at the check digit, are summed as they
        // are; odd indexes are doubled.
        var odds = convertedInts.Where((_, i) => i % 2 == 0).Select(x => x!.Value).ToArray();
        var evens = convertedInts.Where((_, i) => i % 2 != 0).Select(x => x!.Value).ToArray();

        var sum1 = odds.Sum();

        var sum2 = evens.Select(x =>
            {
                var dd = x * 2;
                // Subtracting 9 equals adding the two digits of the doubled value: 8 doubled is
                // 16, and 1 + 6 = 7 = 16 - 9.
                if (dd > 9)
                {
                    dd -= 9;
                }

                return dd;
            })
            .Sum();

        // For example, the check on 046 454 286 gives a total of 40, which passes.
        if ((sum1 + sum2) % 10 == 0)
        {
            isValid = true;
        }

        return isValid;
    }

    /// <summary>
    /// Determines if the supplied string indicates is a valid email.
    /// </summary>
    public static bool IsValidEmailAddress(this string emailAddress)
    {
        try
        {
            // A null argument makes MailAddress throw ArgumentNullException, and an empty string
            // throws ArgumentException; both count as not valid.
            _ = new MailAddress(emailAddress);

            return true;
        }
        catch (Exception exception) when (exception is FormatException or ArgumentException)
        {
            return false;
        }
    }

    /// <summary>
    /// Converts kebab-cased text to a string when each word is separated by a space and all words are capitalized.
    /// <para>Ex, 'first-last' => 'First Last'.</para>
    /// </summary>
    [return: NotNullIfNotNull("value")]
    public static string? KebabCasingToProperCasingWithSpaces(this string? value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return value;
        }

        // Empty pieces are dropped, so "a--b" gives "A B"; the rest of each word keeps its
        // original case.
        var pieces = value.Split("-", StringSplitOptions.RemoveEmptyEntries);

        pieces = pieces.Select(s => $"{char.ToUpper(s.First())}{s[1..]}").ToArray();

        return string.Join(" ", pieces);
    }

    /// <summary>
    /// Converts a 'dashed phone number' (ex, 555-555-0123) to it's international equivalent (ex, +15555550123), or if the value
    /// is null or whitespace, throws an argument exception.
    /// </summary>
    public static string? ToInternationalStandardPhoneNumber(this string value)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(value);

        // Any value starting with "+1" is returned without checking its digits.
        if (value.StartsWith("+1"))
        {
            return value; // Already an international standard;
        }

        var digitsOnly = value.ToDigitsOnly();

        // Exactly ten digits are required; a leading 1 country code, as in 1-555-555-0123, fails
        // because it makes eleven.
        if (digitsOnly?.Length != 10)
        {
            throw new ArgumentException("The phone number must be ten digits long with no spaces", nameof(value));
        }

        return $"+1{digitsOnly}";
    }

    /// <summary>
    /// Tries to deserialize the supplied string to the object represented by <typeparamref name="T" />.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public static bool TryParseJson<T>(this string value, [SuppressMessage("Design", "CA1021:Avoid out parameters", Justification = "Not relevant/never used this way in this case")] out T result)
    {
        var success = true;

        // Unknown JSON members count as failures, and errors are marked as handled so that the
        // method returns false instead of throwing.
        var settings = new JsonSerializerSettings
        {
            Error = (_, args) =>
            {
                success = false;
                args.ErrorContext.Handled = true;
            },
            MissingMemberHandling = MissingMemberHandling.Error
        };

        // After an error the result can be null or partly filled; only the return value is
        // reliable.
        result = JsonConvert.DeserializeObject<T>(value, settings)!;
        return success;
    }

    /// <summary>
    /// Appends the phrase 'Column Encryption Setting=Enabled' to the database connection string.
    /// </summary>
    /// <exception cref="ArgumentNullException"></exception>
    [return: NotNullIfNotNull(nameof(value))]
    public static string? AppendColumEncryptionEnabled(this string value)
    {
        _ = value ?? throw new ArgumentNullException(nameof(value));
        // Trailing semicolons are trimmed first, so "a=b;" becomes "a=b; Column Encryption
        // Setting=Enabled;" with no doubled separator.
        return value.TrimEnd(';') + "; Column Encryption Setting=Enabled;";
    }
}
