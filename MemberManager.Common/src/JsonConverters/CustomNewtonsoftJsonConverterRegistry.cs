using Newtonsoft.Json;

namespace MemberManager.Common.JsonConverters;

/// <summary>
/// Represents a collection of all available <see cref="JsonConverter" />.
/// </summary>
public static class CustomNewtonsoftJsonConverterRegistry
{
    /// <summary>
    /// Returns All custom available Newtonsoft.Json converters.
    /// </summary>
    public static JsonConverter[] AllConverters => [
        new DateOnlyJsonConverter(),
        new NullableDateOnlyJsonConverter(),
        new TimeOnlyJsonConverter(),
        new NullableTimeOnlyJsonConverter(),
    ];
}
