/*
 * Supplies organization, application and portal values that EmailModelWithPlaceholdersBase copies
 * into every email model built with it. Each property starts with a built-in value that any setter
 * can replace before models are constructed.
 */
namespace MemberManager.Common.Email;

public class TemplateSubstitutionDefaults
{
    public string OrganizationName { get; set; } = "Example Trades Union";

    public string ApplicationName { get; set; } = "SampleWorkHub";

    public string OrganizationAddress { get; set; } = "100 Example Street";

    public string OrganizationCity { get; set; } = "Sampletown";

    public string OrganizationProvince { get; set; } = "Example Province";

    public string OrganizationPostalCode { get; set; } = "A1A 1A1";

    /// <summary>
    /// Copied into the member_portal_address placeholder, so templates linking to the portal use
    /// this value.
    /// </summary>
    public string MemberPortalAddress { get; set; } = "https://localhost:5001";

    public string PartnerPortalAddress { get; set; } = "https://localhost:7109";
}
