// Stand-in for IApplicationInsights of the NuGet package BlazorApplicationInsights, which is not
// served here: only the members this repository calls.

using BlazorApplicationInsights.Models;

namespace BlazorApplicationInsights.Interfaces;

/// <summary>
/// The telemetry calls the portal makes.
/// </summary>
public interface IApplicationInsights
{
    Task TrackEvent(EventTelemetry @event);
    Task SetAuthenticatedUserContext(string authenticatedUserId, string? accountId = null, bool storeInCookie = false);
    Task ClearAuthenticatedUserContext();
    Task AddTelemetryInitializer(TelemetryItem telemetryItem);
}
