/*
 * Converts DateOnly to and from a JSON string in the fixed yyyy-MM-dd form under the invariant
 * culture, so written values read back unchanged.
 */
using System.Globalization;
using Newtonsoft.Json;

namespace MemberManager.Common.JsonConverters;

/// <summary>
/// A <see cref="DateOnly" /> <see cref="JsonConverter" />.
/// </summary>
public class DateOnlyJsonConverter : JsonConverter<DateOnly>
{
    private const string DateFormat = "yyyy-MM-dd";

    /// <inheritdoc />
    public override DateOnly ReadJson(JsonReader reader, Type objectType, DateOnly existingValue, bool hasExistingValue, JsonSerializer serializer)
    {
        var value = (string)reader.Value!;
        // Only that exact layout parses: "2023-01-27" works, while "2023-1-27" makes ParseExact
        // throw a FormatException.
        return DateOnly.ParseExact(value, DateFormat, CultureInfo.InvariantCulture);
    }

    /// <inheritdoc />
    public override void WriteJson(JsonWriter writer, DateOnly value, JsonSerializer serializer)
    {
        writer.WriteValue(value.ToString(DateFormat, CultureInfo.InvariantCulture));
    }
}
