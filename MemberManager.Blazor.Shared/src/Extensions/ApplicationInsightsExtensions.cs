/*
 * Records authentication and registrant-profile milestones as named custom events in Application
 * Insights. Each public extension method passes a fixed event name to the shared builder, which
 * wraps it in an EventTelemetry object and hands it to TrackEvent on the supplied
 * IApplicationInsights instance. None of the methods attach properties, so every event carries
 * only its name.
 */
using BlazorApplicationInsights.Interfaces;
using BlazorApplicationInsights.Models;

namespace MemberManager.Blazor.Shared.Extensions;

public static class ApplicationInsightsExtensions
{
    #region Authentication Telemetry Methods

    public static void TrackUserLoggedIn(this IApplicationInsights appInsights)
        => appInsights.TrackEvent(GetEventTelemetryObject("User Logged In"));

    public static void TrackUserLoggedOut(this IApplicationInsights appInsights)
        => appInsights.TrackEvent(GetEventTelemetryObject("User Logged Out"));

    #endregion Authentication Telemetry Methods

    #region RegistrantProfileDto Telemetry Methods

    public static void TrackRegistrantProfileSubmitted(this IApplicationInsights appInsights)
        => appInsights.TrackEvent(GetEventTelemetryObject("Registrant Profile Submitted"));

    public static void TrackRegistrantProfileUpdated(this IApplicationInsights appInsights)
        => appInsights.TrackEvent(GetEventTelemetryObject("Registrant Profile Updated"));

    public static void TrackRegistrantProfileApproved(this IApplicationInsights appInsights)
        => appInsights.TrackEvent(GetEventTelemetryObject("Registrant Profile Approved"));

    public static void TrackRegistrantProfileRejected(this IApplicationInsights appInsights)
        => appInsights.TrackEvent(GetEventTelemetryObject("Registrant Profile Rejected"));

    #endregion RegistrantProfileDto Telemetry Methods

    # region Utilities

    /// <summary>
    /// Builds the telemetry payload; the optional property bag is assigned as given, so a null
    /// dictionary leaves Properties null rather than empty.
    /// </summary>
    private static EventTelemetry GetEventTelemetryObject(string eventName, Dictionary<string, object>? eventProperties = null)
    {
        // Rejects null, empty or whitespace names with an ArgumentException before any telemetry
        // is built.
        ArgumentException.ThrowIfNullOrWhiteSpace(eventName);

        var eventTelemetry = new EventTelemetry
        {
            Name = eventName,
            Properties = eventProperties
        };

        return eventTelemetry;
    }

    #endregion Utilities
}
