/*
 * Renders the portal's root page for an anonymous visitor, the member and a registrant not yet
 * approved, and checks which cards and messages each one sees and which are absent.
 */
using Bunit;
using MemberManager.Tests.Support;

namespace MemberManager.Tests.Home;

/// <summary>
/// The home page for a visitor, the member and a registrant not yet approved, through the portal's own services
/// against stubs/ServerApi.
/// </summary>
public class HomePageTests(ServerApiFactory server) : IClassFixture<ServerApiFactory>
{
    private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

    [Fact]
    public async Task TheSignedOutHomeShowsTheWelcomeCardWithItsLogInButton()
    {
        await using var portal = new PortalContext(server, email: null);

        var app = portal.RenderPage("");

        // The log-in link is found by its href. The welcome text must also appear, with neither
        // announcements nor an error message.
        app.WaitForAssertion(() => Assert.Equal("LOG IN / SIGN UP", app.Find("a[href='Authentication/login']").TextContent), Timeout);
        app.WaitForAssertion(() => Assert.Contains("The union hall", app.Markup), Timeout);
        Assert.DoesNotContain("Monthly union dues become", app.Markup);
        Assert.DoesNotContain("Sorry, an error occurred", app.Markup);
    }

    [Fact]
    public async Task TheMemberSeesTheCardsAndTheHomePageAnnouncements()
    {
        await using var portal = new PortalContext(server, ServerApiFactory.Member);

        var app = portal.RenderPage("");

        app.WaitForAssertion(() =>
        {
            Assert.Contains("Monthly union dues become", app.Markup);
            Assert.Contains("Not Working", app.Markup);
            // Finds the card whose heading contains Union Fees and expects the amount inside it.
            // The first cell of every table row on the page must be exactly those two names, in
            // order.
            Assert.Contains("90.00", app.Find("div.mud-card:has(h5:contains('Union Fees'))").TextContent);
            Assert.Equal(["Fall Protection", "H2S Alive"], app.FindAll("td:first-child").Select(cell => cell.TextContent));
        }, Timeout);
        // The member sees no bids section here.
        Assert.DoesNotContain("Bids for today", app.Markup);
    }

    [Fact]
    public async Task ARegistrantNotYetApprovedSeesOnlyTheStatusMessage()
    {
        await using var portal = new PortalContext(server, ServerApiFactory.Registrant);

        var app = portal.RenderPage("");

        app.WaitForAssertion(() => Assert.Contains("Thank you for submitting your application", app.Markup), Timeout);
        // Only the status message shows; neither the registration card nor the fees card renders.
        Assert.DoesNotContain("Registration Information", app.Markup);
        Assert.DoesNotContain("Union Fees", app.Markup);
    }
}
