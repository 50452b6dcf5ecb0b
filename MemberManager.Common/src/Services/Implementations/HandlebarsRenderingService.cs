/*
 * Renders Handlebars templates by round-tripping the data through JSON with the custom Newtonsoft
 * converters, so typed objects and raw JSON strings reach the template as the same dynamic JSON
 * model. Typed data is serialized first and then handled by the string overload. That overload
 * deserializes the JSON and passes the model on to be compiled and rendered.
 */
using HandlebarsDotNet;
using HandlebarsDotNet.Extension.NewtonsoftJson;
using MemberManager.Common.JsonConverters;
using MemberManager.Common.Services.Interfaces;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace MemberManager.Common.Services.Implementations;

/// <summary>
///     Responsible for rendering a Handlebars template given
/// </summary>
public class HandlebarsRenderingService : IHandlebarsRenderingService
{
    private readonly IHandlebars handlebars;
    private readonly ILogger<HandlebarsRenderingService> logger;
    private readonly JsonSerializerSettings serializerSettings;

    public HandlebarsRenderingService(
        ILogger<HandlebarsRenderingService> logger
    )
    {
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        // NoEscape inserts values verbatim instead of HTML-encoding them.
        HandlebarsConfiguration config = new() { NoEscape = true };
        // This lets templates read properties of the JSON token tree that dynamic deserialization
        // produces.
        config.UseNewtonsoftJson();

        serializerSettings = new();
        foreach (JsonConverter converter in CustomNewtonsoftJsonConverterRegistry.AllConverters)
        {
            serializerSettings.Converters.Add(converter);
        }

        handlebars = Handlebars.Create(config);
    }

    public string Render<TData>(string template, TData data) where TData : notnull
    {
        ArgumentNullException.ThrowIfNull(data);

        string dataJson = JsonConvert.SerializeObject(data, serializerSettings);

        return Render(template, dataJson);
    }

    public string Render(string template, string dataJson)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(dataJson);

        // A dataJson of literally null deserializes to null, which RenderInternal then rejects
        // with ArgumentNullException.
        object? dataModel = JsonConvert.DeserializeObject<dynamic?>(dataJson, serializerSettings);

        return RenderInternal(template, dataModel!);
    }

    private string RenderInternal(string template, object dataModel)
    {
        // A blank template, such as "   ", is replaced by an empty one, so the output is an empty
        // string rather than the whitespace.
        if (string.IsNullOrWhiteSpace(template))
        {
            template = string.Empty;
        }

        ArgumentNullException.ThrowIfNull(dataModel);

        // The template is compiled anew on each call; nothing is cached.
        HandlebarsTemplate<object, object> renderer = handlebars.Compile(template);
        return renderer(dataModel);
    }
}
