/*
 * Base addresses of the member and partner portal APIs, as strings.
 */
namespace MemberManager.Common.Configuration;

public class SuiteUrlConfiguration
{
    public string MemberPortalApi { get; set; }
    public string PartnerPortalApi { get; set; }
}
