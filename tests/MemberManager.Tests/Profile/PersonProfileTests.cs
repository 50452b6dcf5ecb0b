/*
 * Renders the member's profile against a stub server shared by the class and checks that the
 * trades, certifications, tickets and course provider all appear. It then deletes the pending
 * ticket through the confirmation dialog. The deletion is checked in the markup and on the server,
 * where the account's uploaded courses end up empty and the ticket's stored document is removed.
 */
using Bunit;
using MemberManager.Tests.Support;

namespace MemberManager.Tests.Profile;

/// <summary>
/// My profile (/my-profile) through the portal's own services against stubs/ServerApi.
/// </summary>
public class PersonProfileTests(ServerApiFactory server) : IClassFixture<ServerApiFactory>
{
    [Fact]
    public async Task TheProfileShowsTheMembersTradesCertificationsAndTicketsAndDeletesAPendingTicket()
    {
        await using var portal = new PortalContext(server, ServerApiFactory.Member);
        var app = portal.RenderPage("my-profile");

        app.WaitForAssertion(() =>
        {
            foreach (var text in new[] { "Journeyperson Boilermaker", "CWB-55120", "H2S Alive", "Standard First Aid", "Northern Rigging School" })
            {
                Assert.Contains(text, app.Markup);
            }
        }, TimeSpan.FromSeconds(10));

        // Find takes the first filled error button, the pending ticket's delete, and Yes in the
        // dialog that follows confirms it.
        app.Find("button.mud-button-filled-error").Click();
        app.WaitForElement(".mud-dialog").QuerySelectorAll("button").Single(button => button.TextContent.Trim() == "Yes").Click();

        app.WaitForAssertion(() => Assert.DoesNotContain("Northern Rigging School", app.Markup), TimeSpan.FromSeconds(10));
        Assert.Empty(server.Account(ServerApiFactory.Member).UploadedCourses);
        Assert.DoesNotContain(Guid.Parse("f0000000-0000-4000-8000-000000000005"), server.State.StoredDocuments.Keys);
    }
}
