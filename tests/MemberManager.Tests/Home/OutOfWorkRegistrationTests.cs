/*
 * Drives the Register button on the member's home page through its confirmation dialog, then
 * checks the refreshed card and the account record held by the shared ServerApiFactory.
 */
using Bunit;
using MemberManager.Tests.Support;

namespace MemberManager.Tests.Home;

/// <summary>
/// Registering on the out-of-work list from the home page's registration card.
/// </summary>
public class OutOfWorkRegistrationTests(ServerApiFactory server) : IClassFixture<ServerApiFactory>
{
    private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

    [Fact]
    public async Task TheMemberRegistersOnTheEligibleListAndTheCardShowsTheRegistration()
    {
        await using var portal = new PortalContext(server, ServerApiFactory.Member);
        var app = portal.RenderPage("");
        app.WaitForAssertion(() => Assert.Contains("Not Working", app.Markup), Timeout);

        app.FindAll("button").Single(button => button.TextContent == "Register").Click();
        app.WaitForAssertion(() => Assert.Contains("Do you want register to the Field Journeyperson List list?", app.Markup), Timeout);
        app.FindAll("button").Single(button => button.TextContent == "Yes").Click();

        // After Yes, the wait ends once 15 / 15 shows; the list's name then appears, and Register
        // must be disabled.
        app.WaitForAssertion(() => Assert.Contains("15 / 15", app.Markup), Timeout);
        Assert.Contains("Field Journeyperson List", app.Markup);
        Assert.True(app.FindAll("button").Single(button => button.TextContent == "Register").HasAttribute("disabled"));
        // Reading the account from the fixture proves the registration reached server state, not
        // just the page. The account stays registered for later tests sharing the fixture.
        var status = server.Account(ServerApiFactory.Member).OutOfWorkListStatus!;
        Assert.True(status.IsRegisteredOnOutOfWorkList);
        Assert.Equal("Field Journeyperson List", status.OutOfWorkRegistryName);
    }
}
