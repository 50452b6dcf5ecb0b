// Stand-in for the NuGet package BlazorApplicationInsights, which is not served here. A telemetry
// service is not rebuilt: each call is written to the log and nothing is sent.

using BlazorApplicationInsights.Interfaces;
using BlazorApplicationInsights.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace BlazorApplicationInsights;

/// <summary>
/// Writes each telemetry call to the log.
/// </summary>
public class ApplicationInsights(ILogger<ApplicationInsights> logger, Config config, Func<IApplicationInsights, Task>? onAppInsightsInit) : IApplicationInsights
{
    private bool initialized;

    /// <summary>
    /// Runs the init callback once, as the package does when its script has loaded.
    /// </summary>
    internal async Task InitAsync()
    {
        if (initialized) return;
        initialized = true;
        logger.LogInformation("Application Insights stand-in: init (connection string set: {IsSet}); nothing is sent", !string.IsNullOrEmpty(config.ConnectionString));
        if (onAppInsightsInit is not null) await onAppInsightsInit(this);
    }

    public Task TrackEvent(EventTelemetry @event)
    {
        logger.LogInformation("Application Insights stand-in: TrackEvent {Name}", @event.Name);
        return Task.CompletedTask;
    }

    public Task SetAuthenticatedUserContext(string authenticatedUserId, string? accountId = null, bool storeInCookie = false)
    {
        logger.LogInformation("Application Insights stand-in: SetAuthenticatedUserContext {UserId}", authenticatedUserId);
        return Task.CompletedTask;
    }

    public Task ClearAuthenticatedUserContext()
    {
        logger.LogInformation("Application Insights stand-in: ClearAuthenticatedUserContext");
        return Task.CompletedTask;
    }

    public Task AddTelemetryInitializer(TelemetryItem telemetryItem)
    {
        logger.LogInformation("Application Insights stand-in: AddTelemetryInitializer {Tags}", string.Join(", ", telemetryItem.Tags ?? []));
        return Task.CompletedTask;
    }
}

/// <summary>
/// Renders nothing; starts the stand-in once the app renders.
/// </summary>
public class ApplicationInsightsInit : ComponentBase
{
    [Inject] private ApplicationInsights ApplicationInsights { get; set; } = default!;

    [Parameter] public bool IsWasmStandalone { get; set; }

    protected override Task OnInitializedAsync() => ApplicationInsights.InitAsync();
}

public static class IServiceCollectionExtensions
{
    /// <summary>
    /// Registers the stand-in as <see cref="IApplicationInsights"/>.
    /// </summary>
    public static IServiceCollection AddBlazorApplicationInsights(this IServiceCollection services,
        Action<Config>? config = null, Func<IApplicationInsights, Task>? onAppInsightsInit = null)
    {
        var settings = new Config();
        config?.Invoke(settings);
        services.AddSingleton(sp => new ApplicationInsights(sp.GetRequiredService<ILogger<ApplicationInsights>>(), settings, onAppInsightsInit));
        services.AddSingleton<IApplicationInsights>(sp => sp.GetRequiredService<ApplicationInsights>());
        return services;
    }
}
