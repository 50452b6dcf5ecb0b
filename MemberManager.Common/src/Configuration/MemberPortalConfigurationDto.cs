/*
 * Bundles the member portal's environment settings and feature settings into one transfer object.
 */
namespace MemberManager.Common.Configuration;

public class MemberPortalConfigurationDto
{
    public MemberPortalEnvironmentConfiguration MemberPortalEnvironmentConfiguration { get; set; }
    public MemberPortalFeatureConfiguration MemberPortalFeatureConfiguration { get; set; }
}
