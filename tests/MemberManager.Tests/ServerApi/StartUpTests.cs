using Bunit;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.MemberPortal.Client.Shared;
using MemberManager.Tests.Support;
using Microsoft.AspNetCore.Components;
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
        portal.Render<MudPopoverProvider>();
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

        layout.WaitForAssertion(() => Assert.NotNull(appState.Person));
        Assert.True(appState.Registration.IsApproved);
        Assert.Equal(appState.Registration.RegistrantId, appState.Person.AssociatedRegistrantId);
        Assert.Equal("Alex", appState.Person.FirstName);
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

        var app = portal.RenderPage("registration/my-profile");

        app.WaitForAssertion(() => Assert.Equal("registration/my-details", portal.CurrentPath));
    }
}
