using System.Security.Claims;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;

namespace MemberManager.Blazor.Shared.Components;

/// <summary>
/// A base class for components that need client authentication security policies.
/// </summary>
public class MemberManagerAuthenticatedComponentBase : MemberManagerComponentBase
{
    /// <summary>
    /// The authentication state provider instance injected from the .NET runtime.
    /// </summary>
    [Inject] protected AuthenticationStateProvider AuthenticationStateProvider { get; set; } = default!;

    /// <summary>
    /// Gets the current user from the authentication state provider.
    /// </summary>
    protected async Task<ClaimsPrincipal> GetCurrentUser()
    {
        // Read fresh on each call, so the result reflects sign-in changes since the component
        // loaded.
        var authenticationState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
        return authenticationState.User;
    }
}
