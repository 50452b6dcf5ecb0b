namespace MemberManager.MemberPortal.Client.Shared.Components
{
    public partial class LoginMenuGreeting : MemberPortalComponentBase
    {
    }
}
