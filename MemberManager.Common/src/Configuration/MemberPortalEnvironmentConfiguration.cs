/*
 * Groups the member portal's ID configuration sections and counts the whole as valid only when
 * each section is present and valid itself.
 */
namespace MemberManager.Common.Configuration;

public class MemberPortalEnvironmentConfiguration
{
    public MemberTypeConfiguration MemberTypes { get; set; }
    public MemberStatusTypeConfiguration MemberStatusTypes { get; set; }
    public JobDispatchTerminationReasonConfiguration JobDispatchTerminationReasons { get; set; }
    public ChargeItemTypeConfiguration ChargeItemTypes { get; set; }
    public CompanyTypeConfiguration CompanyTypes { get; set; }

    /// <summary>
    /// A null section gives null from ?., which fails == true, so one missing section makes the
    /// whole configuration invalid.
    /// </summary>
    public bool IsConfigurationValid =>
        MemberTypes?.IsConfigurationValid == true &&
        MemberStatusTypes?.IsConfigurationValid == true &&
        JobDispatchTerminationReasons?.IsConfigurationValid == true &&
        ChargeItemTypes?.IsConfigurationValid == true &&
        CompanyTypes?.IsConfigurationValid == true;
}
