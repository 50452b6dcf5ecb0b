/*
 * Health result status strings: Degraded, Healthy and Unhealthy.
 */
namespace MemberManager.Common;

public static class HealthCheckStatusNames
{
    public const string Degraded = "Degraded";
    public const string Healthy = "Healthy";
    public const string Unhealthy = "Unhealthy";
}
