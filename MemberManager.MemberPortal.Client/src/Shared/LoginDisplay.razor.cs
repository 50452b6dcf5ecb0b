using MemberManager.Blazor.Shared.Extensions;
using MemberManager.MemberPortal.Client.Models;
using MemberManager.MemberPortal.Client.Shared.Components;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;

namespace MemberManager.MemberPortal.Client.Shared
{
    /// <summary>
    /// The app bar's account corner: a log-in button when signed out; when signed in, a menu with
    /// the greeting, the password change dialog and log out.
    /// </summary>
    public partial class LoginDisplay : MemberPortalComponentBase
    {
        private void LogIn() => Navigation.NavigateToLogin(UrlConstants.AuthenticationLogin);

        private void LogOut() => Navigation.NavigateToLogout(UrlConstants.AuthenticationLogout);

        private Task OpenChangePasswordModalAsync() => DialogService.OpenAsync<ChangePasswordModal>(openFullWidth: false);
    }
}
