/*
 * Maps TimeOnly? to and from a 24-hour JSON time string under the invariant culture, reading null,
 * empty or blank strings as null.
 */
using System.Globalization;
using Newtonsoft.Json;

namespace MemberManager.Common.JsonConverters;

/// <summary>
/// A <see cref="TimeOnly" /> <see cref="JsonConverter" />.
/// </summary>
public class NullableTimeOnlyJsonConverter : JsonConverter<TimeOnly?>
{
    /// <summary>
    /// The F digits drop trailing zeros, so 14:30:00.5 is written as "14:30:00.5" and a whole
    /// second as "14:30:00"; parsing accepts both forms.
    /// </summary>
    private const string TimeFormat = "HH:mm:ss.FFFFFFF";

    /// <inheritdoc />
    public override TimeOnly? ReadJson(JsonReader reader, Type objectType, TimeOnly? existingValue, bool hasExistingValue, JsonSerializer serializer)
    {
        var value = (string?)reader.Value;

        if (string.IsNullOrWhiteSpace(value))
        {
            return null;
        }

        return TimeOnly.ParseExact(value, TimeFormat, CultureInfo.InvariantCulture);
    }

    /// <inheritdoc />
    public override void WriteJson(JsonWriter writer, TimeOnly? value, JsonSerializer serializer)
    {
        if (value is not null)
        {
            writer.WriteValue(value.Value.ToString(TimeFormat, CultureInfo.InvariantCulture));
        }
    }
}
