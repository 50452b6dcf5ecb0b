/*
 * Groups the partner portal's ID configuration sections and treats the whole as valid only when
 * the sections named in its check are present and valid.
 */
namespace MemberManager.Common.Configuration;

public class PartnerPortalEnvironmentConfiguration
{
    public RequestStatusTypeConfiguration RequestStatusTypes { get; set; }
    public RequestLivingSupportTypeConfiguration RequestLivingSupportTypes { get; set; }
    public JobRequestTypeConfiguration JobRequestTypes { get; set; }
    public MemberStatusTypeConfiguration MemberStatusTypes { get; set; }
    public RemittanceStatusTypeConfiguration RemittanceStatusTypes { get; set; }
    public PaymentMethodTypeConfiguration PaymentMethodTypes { get; set; }
    public CompanyTypeConfiguration CompanyTypes { get; set; }
    public JobDispatchTerminationReasonConfiguration JobDispatchTerminationReasons { get; set; }

    /// <summary>
    /// Each term needs its section to be non-null and valid. A null section gives null from ?.,
    /// which fails == true, so the &amp;&amp; chain stops at the first missing section.
    /// </summary>
    public bool IsConfigurationValid =>
        RequestStatusTypes?.IsConfigurationValid == true &&
        RequestLivingSupportTypes?.IsConfigurationValid == true &&
        JobRequestTypes?.IsConfigurationValid == true &&
        MemberStatusTypes?.IsConfigurationValid == true &&
        PaymentMethodTypes?.IsConfigurationValid == true &&
        CompanyTypes?.IsConfigurationValid == true &&
        JobDispatchTerminationReasons?.IsConfigurationValid == true;
}
