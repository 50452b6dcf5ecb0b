// Stand-in for the member portal's server: bodies are read and written with Newtonsoft.Json and
// the converters the portal's ServerApiClientBase uses.

using MemberManager.Common.JsonConverters;
using Newtonsoft.Json;

namespace MemberManager.Stubs.ServerApi;

/// <summary>
/// Reads request bodies and writes JSON results as the portal's clients expect them.
/// </summary>
public static class NewtonsoftJson
{
    public static readonly JsonSerializerSettings Settings = new() { Converters = CustomNewtonsoftJsonConverterRegistry.AllConverters };

    /// <summary>
    /// A 200 answer with the value as JSON.
    /// </summary>
    public static IResult Ok(object? value) => Results.Text(JsonConvert.SerializeObject(value, Settings), "application/json");

    /// <summary>
    /// The request body read as <typeparamref name="T"/>; an empty or unreadable body answers 400.
    /// </summary>
    public static async Task<T> ReadAsync<T>(HttpRequest request)
    {
        using var reader = new StreamReader(request.Body);
        try
        {
            return JsonConvert.DeserializeObject<T>(await reader.ReadToEndAsync(), Settings)
                ?? throw new ApiException(StatusCodes.Status400BadRequest, "The request has no body.");
        }
        catch (JsonException exception)
        {
            throw new ApiException(StatusCodes.Status400BadRequest, exception.Message);
        }
    }
}
