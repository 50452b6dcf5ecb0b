/*
 * Feature switches for the member portal; every feature stays on unless set to false.
 */
namespace MemberManager.Common.Configuration;

public class MemberPortalFeatureConfiguration
{
    public bool IsPaymentEnabled { get; set; } = true;
    public bool IsSubmittingRegistrationEnabled { get; set; } = true;
    public bool IsDispatchingEnabled { get; set; } = true;
    public bool IsProfileManagementEnabled { get; set; } = true;
}
