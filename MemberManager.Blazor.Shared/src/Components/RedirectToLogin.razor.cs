/*
 * Sends the user to the login page as soon as the component initializes, using the login path from
 * the default-named remote authentication options.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.Options;

namespace MemberManager.Blazor.Shared.Components
{
    public class RedirectToLogin : ComponentBase
    {
        [Inject]
        public NavigationManager Navigation { get; set; } = null!;

        [Inject]
        public IOptionsSnapshot<RemoteAuthenticationOptions<ApiAuthorizationProviderOptions>> RemoteAuthenticationOptions { get; set; } = null!;

        protected override void OnInitialized()
        {
            // IOptionsSnapshot reads the default-named options each time it is resolved.
            // NavigateToLogin then sends the user to that path, and the library records the
            // current page so the user can come back after logging in.
            string loginPath = RemoteAuthenticationOptions.Get(Options.DefaultName).AuthenticationPaths.LogInPath;
            Navigation.NavigateToLogin(loginPath);
        }
    }
}
