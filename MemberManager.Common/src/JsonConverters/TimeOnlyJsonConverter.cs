/*
 * Converts TimeOnly to and from a 24-hour JSON string under the invariant culture, with the same
 * format as the nullable variant so either converter reads the other's output.
 */
using System.Globalization;
using Newtonsoft.Json;

namespace MemberManager.Common.JsonConverters;

/// <summary>
/// A <see cref="TimeOnly" /> <see cref="JsonConverter" />.
/// </summary>
public class TimeOnlyJsonConverter : JsonConverter<TimeOnly>
{
    private const string TimeFormat = "HH:mm:ss.FFFFFFF";

    /// <inheritdoc />
    public override TimeOnly ReadJson(JsonReader reader, Type objectType, TimeOnly existingValue, bool hasExistingValue, JsonSerializer serializer)
    {
        var value = (string)reader.Value!;
        // Accepts up to seven fraction digits; a 12-hour value such as "2:30 PM" throws a
        // FormatException.
        return TimeOnly.ParseExact(value, TimeFormat, CultureInfo.InvariantCulture);
    }

    /// <inheritdoc />
    public override void WriteJson(JsonWriter writer, TimeOnly value, JsonSerializer serializer)
    {
        writer.WriteValue(value.ToString(TimeFormat, CultureInfo.InvariantCulture));
    }
}
