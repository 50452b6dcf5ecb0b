// Stand-in for the NuGet package HandlebarsDotNet.Extension.NewtonsoftJson, which is not served
// here. It covers only what this repository calls: UseNewtonsoftJson() on a HandlebarsConfiguration,
// so that templates can read the JObject / JArray / JValue tree that Newtonsoft.Json produces.
// Built on Handlebars.Net's public extension points (object descriptors and formatters).

using System.Diagnostics.CodeAnalysis;
using HandlebarsDotNet.Compiler;
using HandlebarsDotNet.Iterators;
using HandlebarsDotNet.IO;
using HandlebarsDotNet.MemberAccessors;
using HandlebarsDotNet.ObjectDescriptors;
using HandlebarsDotNet.PathStructure;
using Newtonsoft.Json.Linq;

namespace HandlebarsDotNet.Extension.NewtonsoftJson;

public static class NewtonsoftJsonExtensions
{
    /// <summary>
    ///     Lets templates navigate JObject (members, <c>{{#each}}</c> with <c>@key</c>), JArray
    ///     (<c>{{#each}}</c>, <c>length</c>, indexes) and JValue (read as its plain CLR value, so
    ///     <c>{{#if}}</c> and formatting behave as for ordinary values).
    /// </summary>
    public static HandlebarsConfiguration UseNewtonsoftJson(this HandlebarsConfiguration configuration)
    {
        ArgumentNullException.ThrowIfNull(configuration);
        configuration.ObjectDescriptorProviders.Add(new JTokenDescriptorProvider());
        configuration.FormatterProviders.Add(new JValueFormatter());
        return configuration;
    }

    // JValue -> its underlying value (string, long, double, bool, DateTime, null...); containers stay
    // as they are so the descriptors below keep handling them.
    private static object? Unwrap(JToken? token) => token is JValue value ? value.Value : token;

    private sealed class JTokenDescriptorProvider : IObjectDescriptorProvider
    {
        private static readonly JObjectAccessor ObjectAccessor = new();
        private static readonly JArrayAccessor ArrayAccessor = new();

        public bool TryGetDescriptor(Type type, out ObjectDescriptor value)
        {
            if (typeof(JObject).IsAssignableFrom(type))
            {
                value = new ObjectDescriptor(
                    type,
                    ObjectAccessor,
                    (_, o) => ((JObject)o).Properties().Select(p => p.Name),
                    _ => new ProjectingIterator(o =>
                        ((JObject)o).Properties().ToDictionary(p => p.Name, p => Unwrap(p.Value))));
                return true;
            }

            if (typeof(JArray).IsAssignableFrom(type))
            {
                value = new ObjectDescriptor(
                    type,
                    ArrayAccessor,
                    (_, o) => Enumerable.Range(0, ((JArray)o).Count).Cast<object>(),
                    _ => new ProjectingIterator(o => ((JArray)o).Select(Unwrap).ToList()));
                return true;
            }

            value = ObjectDescriptor.Empty;
            return false;
        }
    }

    private sealed class JObjectAccessor : IMemberAccessor
    {
        public bool TryGetValue(object instance, ChainSegment memberName, out object? value)
        {
            if (((JObject)instance).TryGetValue(memberName.TrimmedValue, out JToken? token))
            {
                value = Unwrap(token);
                return true;
            }

            value = null;
            return false;
        }
    }

    private sealed class JArrayAccessor : IMemberAccessor
    {
        public bool TryGetValue(object instance, ChainSegment memberName, out object? value)
        {
            JArray array = (JArray)instance;
            string name = memberName.TrimmedValue;
            if (name is "length" or "Length" or "Count")
            {
                value = array.Count;
                return true;
            }

            if (int.TryParse(name, out int index) && index >= 0 && index < array.Count)
            {
                value = Unwrap(array[index]);
                return true;
            }

            value = null;
            return false;
        }
    }

    // Hands #each over to Handlebars.Net's own iterator for a plain List / Dictionary built from the
    // token, so @index, @first, @last and @key come from the library itself.
    private sealed class ProjectingIterator(Func<object, object> project) : IIterator
    {
        public void Iterate(
            in EncodedTextWriter writer,
            BindingContext context,
            ChainSegment[] blockParamsVariables,
            object input,
            TemplateDelegate template,
            TemplateDelegate ifEmpty)
        {
            object projected = project(input);
            ObjectDescriptor.Create(projected.GetType())
                .Iterator?.Iterate(writer, context, blockParamsVariables, projected, template, ifEmpty);
        }
    }

    // Only reached when a JValue itself is written (e.g. a JValue passed as the root model).
    private sealed class JValueFormatter : IFormatterProvider, IFormatter
    {
        public bool TryCreateFormatter(Type type, [NotNullWhen(true)] out IFormatter? formatter)
        {
            formatter = typeof(JValue).IsAssignableFrom(type) ? this : null;
            return formatter is not null;
        }

        public void Format<T>(T value, in EncodedTextWriter writer)
        {
            object? plain = (value as JValue)?.Value;
            if (plain is not null)
            {
                writer.Write(plain);
            }
        }
    }
}
