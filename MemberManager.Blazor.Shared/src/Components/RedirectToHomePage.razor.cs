/*
 * Sends the browser to HomePageRelativeUrl as soon as the component initializes, rendering nothing
 * itself.
 */
using Microsoft.AspNetCore.Components;

namespace MemberManager.Blazor.Shared.Components
{
    public class RedirectToHomePage : ComponentBase
    {
        [Parameter]
        public string HomePageRelativeUrl { get; set; } = "/";

        [Inject]
        public NavigationManager Navigation { get; set; } = null!;

        protected override void OnInitialized()
        {
            // The navigation is routed by the client rather than forcing a page reload, and it
            // adds a history entry instead of replacing the current one.
            Navigation.NavigateTo(HomePageRelativeUrl, false, false);
        }
    }
}
