/*
 * Renders the portal's MainLayout or App in a PortalContext wired to the in-process server, and
 * checks where each seeded account's start-up leads. The member's registrant and person are loaded
 * into app state, the disabled account is sent away, and a new user is moved on from the profile
 * page. The last test adds a handler that fails the registrant request with a 500, and checks that
 * the ServerApiException reaches the renderer unchanged. The tests share one ServerApiFactory
 * fixture.
 */
using System.Net;
using Bunit;
using Bunit.TestDoubles;
using MemberManager.Blazor.Shared.Exceptions;
using MemberManager.Blazor.Shared.Models;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.MemberPortal.Client.Shared;
using MemberManager.Tests.Support;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;

namespace MemberManager.Tests.ServerApi;

/// <summary>
/// The portal's start for each kind of seeded account, through its own services against stubs/ServerApi.
/// </summary>
public class StartUpTests(ServerApiFactory server) : IClassFixture<ServerApiFactory>
{
    /// <summary>
    /// MainLayout with an empty body, the theme it reads and the popover provider its menus need.
    /// </summary>
    private static IRenderedComponent<MainLayout> RenderMainLayout(PortalContext portal)
    {
        // The popover provider is rendered first so the layout's MudBlazor menus have a provider
        // to attach to.
        portal.Render<MudPopoverProvider>();
        // The body is an empty fragment, so only the layout's own start-up loading runs.
        return portal.Render<MainLayout>(parameters => parameters
            .AddCascadingValue(new MudTheme())
            .Add(layout => layout.Body, (RenderFragment)(_ => { })));
    }

    [Fact]
    public async Task ForTheMemberMainLayoutLoadsTheRegistrantAndThenThePersonIntoAppState()
    {
        await using var portal = new PortalContext(server, ServerApiFactory.Member);
        var appState = portal.Services.GetRequiredService<IMemberPortalApplicationStateContainer>();

        var layout = RenderMainLayout(portal);

        // WaitForAssertion retries until the asynchronous loads finish, up to the ten-second wait
        // PortalContext sets.
        layout.WaitForAssertion(() => Assert.NotNull(appState.Person));
        Assert.True(appState.Registration.IsApproved);
        // The person is loaded after the registrant and must be the one linked to that
        // registrant's id.
        Assert.Equal(appState.Registration.RegistrantId, appState.Person.AssociatedRegistrantId);
        Assert.Equal("Alex", appState.Person.FirstName);
        // An approved member is not redirected and stays on the home page.
        Assert.Equal("", portal.CurrentPath);
    }

    [Fact]
    public async Task TheDisabledAccountIsSentToAccountDisabled()
    {
        await using var portal = new PortalContext(server, ServerApiFactory.Disabled);

        var layout = RenderMainLayout(portal);

        layout.WaitForAssertion(() => Assert.Equal("account-disabled", portal.CurrentPath));
    }

    [Fact]
    public async Task TheRegistrationProfileSendsANewUserOnToRegistrationMyDetails()
    {
        await using var portal = new PortalContext(server, ServerApiFactory.NewUser);

        // The full App, with its router, is rendered at this URL, so the page's own redirect can
        // run.
        var app = portal.RenderPage("registration/my-profile");

        app.WaitForAssertion(() => Assert.Equal("registration/my-details", portal.CurrentPath));
    }

    [Fact]
    public async Task AServerErrorLoadingTheRegistrantAfterSignInIsHandedToTheRendererAsItIs()
    {
        await using var portal = new PortalContext(server, email: null);
        // Registered before the first render so the failing handler joins the ServerApi client's
        // handler chain.
        portal.Services.AddHttpClient(MemberManagerClientConstants.HttpClientNames.ServerApi).AddHttpMessageHandler(() => new RegistrantFails());
        var layout = RenderMainLayout(portal);
        // The layout first finishes its anonymous start, so the failure below can only come from
        // the later sign-in.
        layout.WaitForAssertion(() => Assert.DoesNotContain("Please wait", layout.Markup));

        var authentication = (BunitAuthenticationStateProvider)portal.Services.GetRequiredService<AuthenticationStateProvider>();
        // The state change runs on the renderer's dispatcher and signs in an account by name,
        // which makes the layout load the registrant through the failing handler.
        await portal.Renderer.Dispatcher.InvokeAsync(() => authentication.TriggerAuthenticationStateChanged("Alex Member"));

        // The renderer's unhandled exception arrives as a task; the wait is capped at ten seconds.
        var exception = await portal.Renderer.UnhandledException.WaitAsync(TimeSpan.FromSeconds(10));
        Assert.Contains("Got InternalServerError back.", Assert.IsType<ServerApiException>(exception).Message);
    }

    /// <summary>
    /// Answers the registrant request with a 500 and an empty body, as a failing proxy does.
    /// </summary>
    private sealed class RegistrantFails : DelegatingHandler
    {
        /// <summary>
        /// Only paths ending in "/registrant" fail, with an empty body and RequestMessage set;
        /// every other request passes on to the server.
        /// </summary>
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) =>
            request.RequestUri!.AbsolutePath.EndsWith("/registrant")
                ? Task.FromResult(new HttpResponseMessage(HttpStatusCode.InternalServerError) { RequestMessage = request })
                : base.SendAsync(request, cancellationToken);
    }
}
