using MemberManager.Blazor.Shared.Services.Interfaces;
using Microsoft.AspNetCore.Components;

namespace MemberManager.MemberPortal.Client.Shared
{
    /// <summary>
    /// Shown while the server reports another version than this client's (set by
    /// ServerApiApplicationVersionMessageHandler); reloading fetches the current client.
    /// </summary>
    public partial class VersionMismatchWarningBanner : ComponentBase, IDisposable
    {
        [Inject] private IApplicationStateContainer AppState { get; set; } = default!;
        [Inject] private NavigationManager Navigation { get; set; } = default!;

        protected override void OnInitialized() => AppState.OnChange += AppState_OnChange;

        private void AppState_OnChange(string propertyName) => InvokeAsync(StateHasChanged);

        private void Reload() => Navigation.NavigateTo(Navigation.Uri, forceLoad: true);

        public void Dispose() => AppState.OnChange -= AppState_OnChange;
    }
}
