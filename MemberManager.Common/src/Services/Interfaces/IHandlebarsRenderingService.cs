/*
 * Declares Handlebars template rendering, with the data given either as a typed object or as a
 * JSON string.
 */
namespace MemberManager.Common.Services.Interfaces;

public interface IHandlebarsRenderingService
{
    string Render<TData>(string template, TData data);
    string Render(string template, string dataJson);
}
