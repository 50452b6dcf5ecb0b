/*
 * Groups the base address, API key, application name and optional client name used to reach the
 * report service.
 */
namespace MemberManager.Common.Configuration;

public class CrystalReportsServiceConfiguration
{
    public Uri BaseUrl { get; set; }
    public string ApiKey { get; set; }
    public string ApplicationName { get; set; }
    public string? ClientName { get; set; } = "CLIENT001";
}
