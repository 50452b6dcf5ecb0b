/*
 * Hosts the framework's remote sign-in flow at /authentication/{action}, passing the route action
 * through and supplying custom markup for the logging-in, completing-login, logout-success and
 * login-failure states. After a successful login it awaits the cascaded authentication state, tags
 * telemetry with the user's directory object id, and records a login event. After a successful
 * logout it records the logout, clears the telemetry user, then drops the registration and person
 * held in the shared application state. Each time parameters are set, the breadcrumbs are rebuilt
 * from Home and the current action.
 */
using BlazorApplicationInsights.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.Logging;
using MudBlazor;

using MemberManager.Common.Extensions;
using MemberManager.Blazor.Shared.Components;
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.MemberPortal.Client.Services.Interfaces;

namespace MemberManager.MemberPortal.Client.Pages;

/// <summary>
/// Anonymous access is required because this page runs the login step itself, before any user is
/// signed in.
/// </summary>
[Route("/authentication/{action}")]
[AllowAnonymous]
public class Authentication : ComponentBase
{
    /// <summary>
    /// Filled from the {action} route segment, for example "login" when reached from the welcome
    /// card's button, and forwarded unchanged to RemoteAuthenticatorView.
    /// </summary>
    [Parameter]
    public string? Action { get; set; }

    /// <summary>
    /// Null when no authentication state is cascaded; OnLogInSucceeded then skips telemetry
    /// entirely.
    /// </summary>
    [CascadingParameter]
    public Task<AuthenticationState>? AuthenticationState { get; set; }

    [Inject]
    public IApplicationInsights AppInsights { get; set; }

    [Inject]
    public IMemberPortalApplicationStateContainer AppState { get; set; }

    [Inject]
    private ILogger<Authentication> Logger { get; set; }

    /// <summary>
    /// Sequence numbers are fixed literals so the renderer can match frames between renders; 5–7,
    /// 9–18, 20–23 and 25–33 are taken by the fragment methods below, which is why the numbers here
    /// jump.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<RemoteAuthenticatorView>(0);
        builder.AddComponentParameter(1, "Action", Action);
        builder.AddComponentParameter(2, "OnLogInSucceeded",
            EventCallback.Factory.Create<RemoteAuthenticationState>(this, OnLogInSucceeded));
        builder.AddComponentParameter(3, "OnLogOutSucceeded",
            EventCallback.Factory.Create<RemoteAuthenticationState>(this, OnLogOutSucceeded));
        builder.AddAttribute(4, "LoggingIn", (RenderFragment)RenderLoggingIn);
        builder.AddAttribute(8, "CompletingLoggingIn", (RenderFragment)RenderCompletingLoggingIn);
        builder.AddAttribute(19, "LogOutSucceeded", (RenderFragment)RenderLogOutSucceeded);
        builder.AddAttribute(24, "LogInFailed", (RenderFragment<string>)RenderLogInFailed);
        builder.CloseComponent();
    }

    private static void RenderLoggingIn(RenderTreeBuilder builder)
    {
        builder.OpenComponent<LoadingIndicator>(5);
        builder.AddComponentParameter(6, "IsLoading", true);
        builder.AddComponentParameter(7, "LoadingText", "Logging in...");
        builder.CloseComponent();
    }

    private static void RenderCompletingLoggingIn(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudText>(9);
        builder.AddComponentParameter(10, "Typo", Typo.h4);
        builder.AddComponentParameter(11, "Align", Align.Center);
        builder.AddAttribute(12, "ChildContent", (RenderFragment)(text =>
        {
            text.OpenComponent<MudGrid>(13);
            text.AddComponentParameter(14, "Spacing", 2);
            text.AddAttribute(15, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<LoadingIndicator>(16);
                grid.AddComponentParameter(17, "IsLoading", true);
                grid.AddComponentParameter(18, "LoadingText", "Please wait while we fetch your records...");
                grid.CloseComponent();
            }));
            text.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private static void RenderLogOutSucceeded(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudText>(20);
        builder.AddComponentParameter(21, "Typo", Typo.h4);
        builder.AddAttribute(22, "ChildContent", (RenderFragment)(text =>
            text.AddMarkupContent(23, "You have successfully logged out. For the best security, please close this tab in your browser.")));
        builder.CloseComponent();
    }

    /// <summary>
    /// Returns a fragment per failure message; a message containing the code below redirects to the
    /// Home page instead of showing an error, and any other message, including empty, is shown
    /// inside an error alert.
    /// </summary>
    private static RenderFragment RenderLogInFailed(string loginFailedMessage) => builder =>
    {
        if (!string.IsNullOrWhiteSpace(loginFailedMessage) && loginFailedMessage.Contains("AADB2C90091"))
        {
            builder.OpenComponent<RedirectToHomePage>(25);
            builder.AddComponentParameter(26, "HomePageRelativeUrl", "Home");
            builder.CloseComponent();
            // Returning here stops the alert from also rendering beneath the redirect.
            return;
        }

        builder.OpenComponent<MudAlert>(27);
        builder.AddComponentParameter(28, "Severity", Severity.Error);
        builder.AddAttribute(29, "ChildContent", (RenderFragment)(alert =>
        {
            alert.OpenComponent<MudText>(30);
            alert.AddComponentParameter(31, "Typo", Typo.h6);
            // AddContent writes the message as encoded text, so any markup in it is displayed
            // literally rather than interpreted.
            alert.AddAttribute(32, "ChildContent", (RenderFragment)(text => text.AddContent(33, loginFailedMessage)));
            alert.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Runs on every parameter change, so moving from /authentication/login to
    /// /authentication/logout rebuilds the trail as Home followed by "logout".
    /// </summary>
    protected override void OnParametersSet()
    {
        AppState.Breadcrumbs =
        [
          new("Home", "/"),
          new(Action, null, true)
        ];
    }

    private async Task OnLogInSucceeded()
    {
        if (AuthenticationState == null) return;

        var user = (await AuthenticationState)?.User;
        // Falls back to "unknown_user" when the state has no user or the user has no directory
        // object id.
        await AppInsights.SetAuthenticatedUserContext(user?.GetAzureDirectoryObjectId() ?? "unknown_user");
        AppInsights.TrackUserLoggedIn();
    }

    private async Task OnLogOutSucceeded()
    {
        // Tracked before the user context is cleared, so the event is sent while that context is
        // still set.
        AppInsights.TrackUserLoggedOut();

        await AppInsights.ClearAuthenticatedUserContext();

        // Clear any data that should not be present
        AppState.Registration = null;
        AppState.Person = null;
    }
}
