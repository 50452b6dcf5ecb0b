/*
 * Starts the Blazor WebAssembly client. It binds configuration sections onto option objects and
 * registers them as singletons, then wires Application Insights telemetry and MSAL sign-in. It
 * also defines two named HTTP clients for the server API, which differ only in whether the API
 * authorization handler is attached. The MSAL callback reads its scopes and login mode from the
 * SecurityTokenOptions instance bound earlier, so that binding must come first. Building and
 * running the host is the last step.
 */
using MemberManager.Blazor.Shared.Models;
using MemberManager.Blazor.Shared.Services;
using MemberManager.Common.Configuration;
using MemberManager.MemberPortal.Client;
using MemberManager.MemberPortal.Client.Services;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Authentication.WebAssembly.Msal.Models;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Http;
using System.Threading.Tasks;
using BlazorApplicationInsights;
using BlazorApplicationInsights.Models;

namespace MemberManager.MemberPortal.Client;

/// <summary>
/// Program.
/// </summary>
public class Program
{
    /// <summary>
    /// The colon is the configuration path separator, so this reads the ConnectionString entry
    /// inside an ApplicationInsights section.
    /// </summary>
    private const string ApplicationInsightsConnectionStringSettingName = "ApplicationInsights:ConnectionString";

    // Tell the trimmer about types that are dynamically used by components so they are prevented from removal during optimization
    [System.Diagnostics.CodeAnalysis.DynamicallyAccessedMembers(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.All)]
    private static Type keepDateOnly = typeof(DateOnly);
    [System.Diagnostics.CodeAnalysis.DynamicallyAccessedMembers(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.All)]
    private static Type keepTimeOnly = typeof(TimeOnly);

    /// <summary>
    /// Main.
    /// </summary>
    /// <param name="args">args.</param>
    /// <returns>A <see cref="Task"/> representing the result of the asynchronous operation.</returns>
    public static async Task Main(string[] args)
    {
        WebAssemblyHostBuilder builder = WebAssemblyHostBuilder.CreateDefault(args);
        // Mounts App into the element matching the CSS selector #app. HeadOutlet is appended after
        // the head element's existing content, where components can set the page title and meta
        // tags.
        builder.RootComponents.Add<App>("#app");

        builder.RootComponents.Add<HeadOutlet>("head::after");

        var unhandledErrorDisplayOptions = new UnhandledErrorDisplayOptions();
        // If the section is absent, the object keeps its default property values instead of
        // failing, and that default instance is still registered.
        builder.Configuration.Bind(nameof(UnhandledErrorDisplayOptions), unhandledErrorDisplayOptions);
        builder.Services.AddSingleton(unhandledErrorDisplayOptions);

        var securityTokenOptions = new SecurityTokenOptions();
        // Bound here, outside the MSAL callback, because that callback reads AccessTokenScopes and
        // LoginScreenMode from this same instance.
        builder.Configuration.Bind(nameof(SecurityTokenOptions),
            securityTokenOptions);
        builder.Services.AddSingleton(securityTokenOptions);

        var EnvironmentInformation = new EnvironmentInformationSettings();
        builder.Configuration.Bind("EnvironmentInformationSettings", EnvironmentInformation);
        builder.Services.AddSingleton(EnvironmentInformation);

        builder.Services.AddBlazorApplicationInsights(
            config =>
            {
                // The null-forgiving operator only silences the compiler; a missing key still
                // yields null at run time.
                config.ConnectionString = builder.Configuration.GetValue<string>(ApplicationInsightsConnectionStringSettingName)!;
            },
            async applicationInsights =>
            {
                // Tags each telemetry item with the cloud role SPA and a fixed role instance name,
                // so client telemetry can be told apart from other roles.
                var telemetryInitializer = new TelemetryItem()
                {
                    Tags = new()
                    {
                        { "ai.cloud.role", "SPA" },
                        { "ai.cloud.roleInstance", "TorleZa Member Portal Client" }
                    }
                };
                await applicationInsights.AddTelemetryInitializer(telemetryInitializer);
            });

        // Add MSAL Authentication with options
        builder.Services.AddMsalAuthentication<RemoteAuthenticationState, RemoteUserAccount>(options =>
        {
            // Bind local configuration specifying tenantId, clientId, and issuerUrl
            builder.Configuration.Bind("AzureAd", options.ProviderOptions.Authentication);

            // openid and offline_access are added before the configured scopes. In OpenID Connect,
            // offline_access requests a refresh token.
            options.ProviderOptions.DefaultAccessTokenScopes.Add("openid");
            options.ProviderOptions.DefaultAccessTokenScopes.Add("offline_access");

            // Scopes are appended in list order; an empty list leaves only the two defaults above.
            foreach (var token in securityTokenOptions.AccessTokenScopes)
            {
                options.ProviderOptions.DefaultAccessTokenScopes.Add(token);
            }

            // In MSAL, LoginMode selects popup or redirect sign-in.
            options.ProviderOptions.LoginMode = securityTokenOptions.LoginScreenMode;
        });

        builder.Services.AddApiAuthorizationMessageHandler()
                        .AddApplicationVersionMessageHandler();

        // The authenticated client: its pipeline carries the API authorization handler as well as
        // the version handler.
        builder.Services.AddHttpClient("ServerApi", client =>
                        {
                            // new Uri throws during client creation when ServerApiBaseUrl is
                            // missing or not an absolute URI.
                            client.BaseAddress = new Uri(builder.Configuration.GetValue<string>("ServerApiBaseUrl")!);
                            client.DefaultRequestHeaders.Add("x-version", builder.Configuration.GetValue<string>("DefaultServerApiVersion"));
                        })
                        .AddApiAuthorizationMessageHandler()
                        .AddApplicationVersionMessageHandler()
                        .RemoveAllLoggers();

        // Same base address and x-version header as ServerApi, but without the API authorization
        // handler in its pipeline.
        builder.Services.AddHttpClient("ServerApiAnonymous", client =>
        {
            client.BaseAddress = new Uri(builder.Configuration.GetValue<string>("ServerApiBaseUrl")!);
            client.DefaultRequestHeaders.Add("x-version", builder.Configuration.GetValue<string>("DefaultServerApiVersion"));
        })
        .AddApplicationVersionMessageHandler()
        .RemoveAllLoggers();

        builder.Services.AddApplicationServices();

        // Every registration must come before Build; the awaited task completes only when the host
        // stops.
        await builder.Build().RunAsync();
    }
}
