/*
 * Health report shapes: an overall status plus per-check results keyed by name, with the
 * dictionary created empty so callers can add directly.
 */
namespace MemberManager.Common;

public class HealthCheckResponseModel
{
    public HealthCheckResponseModel()
    {
        this.Results = new Dictionary<string, HealthCheckResult>();
    }

    public string Status { get; set; }

    public Dictionary<string, HealthCheckResult> Results { get; set; }
}

public class HealthCheckResult
{
    public string Status { get; set; }

    public string Description { get; set; }

    public object Data { get; set; }
}
