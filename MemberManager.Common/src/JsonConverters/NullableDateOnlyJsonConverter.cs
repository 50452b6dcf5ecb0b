/*
 * Uses the same yyyy-MM-dd string mapping as the non-nullable DateOnly converter, extended to
 * DateOnly? so that null, empty or blank JSON strings read as null instead of failing to parse.
 */
using System.Globalization;
using Newtonsoft.Json;

namespace MemberManager.Common.JsonConverters;

/// <summary>
/// A <see cref="DateOnly" /> <see cref="JsonConverter" />.
/// </summary>
public class NullableDateOnlyJsonConverter : JsonConverter<DateOnly?>
{
    private const string DateFormat = "yyyy-MM-dd";

    /// <inheritdoc />
    public override DateOnly? ReadJson(JsonReader reader, Type objectType, DateOnly? existingValue, bool hasExistingValue, JsonSerializer serializer)
    {
        var value = (string?)reader.Value;

        if (string.IsNullOrWhiteSpace(value))
        {
            return null;
        }

        // Non-blank text must match yyyy-MM-dd exactly, for example "2024-03-05"; any other layout
        // makes ParseExact throw.
        return DateOnly.ParseExact(value, DateFormat, CultureInfo.InvariantCulture);
    }

    /// <inheritdoc />
    public override void WriteJson(JsonWriter writer, DateOnly? value, JsonSerializer serializer)
    {
        if (value is not null)
        {
            writer.WriteValue(value.Value.ToString(DateFormat, CultureInfo.InvariantCulture));
        }
    }
}
