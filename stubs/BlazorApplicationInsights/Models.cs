// Stand-in for the models of the NuGet package BlazorApplicationInsights, which is not served
// here: only the members this repository sets.

namespace BlazorApplicationInsights.Models;

/// <summary>
/// Settings passed to AddBlazorApplicationInsights.
/// </summary>
public class Config
{
    public string? ConnectionString { get; set; }
}

/// <summary>
/// A named custom event.
/// </summary>
public class EventTelemetry
{
    public string Name { get; set; } = string.Empty;
    public Dictionary<string, object>? Properties { get; set; }
}

/// <summary>
/// Tags added to every telemetry item.
/// </summary>
public class TelemetryItem
{
    public Dictionary<string, object>? Tags { get; set; }
}
