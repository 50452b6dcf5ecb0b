/*
 * Renders the portal's announcements, articles and documents content with bunit in a PortalContext
 * backed by the shared ServerApiFactory, signed in by email or anonymously. It checks what each
 * page shows once its asynchronous load finishes, and follows one document link back to the
 * server.
 */
using Bunit;
using MemberManager.MemberPortal.Client.Pages.Documents;
using MemberManager.Tests.Support;
using MudBlazor;

namespace MemberManager.Tests.Content;

/// <summary>
/// The announcements, articles and documents pages, through the portal's own services against stubs/ServerApi.
/// </summary>
public class ContentPagesTests(ServerApiFactory server) : IClassFixture<ServerApiFactory>
{
    private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

    [Fact]
    public async Task TheAnnouncementsPageShowsEachAnnouncementWithItsDate()
    {
        await using var portal = new PortalContext(server, ServerApiFactory.Member);

        var app = portal.RenderPage("announcements");

        app.WaitForAssertion(() => Assert.Equal(3, app.FindAll(".mud-card").Count), Timeout);
        Assert.Contains("Monthly union dues become", app.Markup);
        Assert.All(app.FindAll(".mud-card"), card => Assert.Contains("Last Updated: Jan 15, 2024", card.TextContent));
    }

    /// <summary>
    /// The anonymous visitor sees one of the category's pages and the member sees two, so page
    /// visibility depends on sign-in.
    /// </summary>
    [Theory]
    [InlineData(null, new[] { "Health and Dental Benefits" })]
    [InlineData(ServerApiFactory.Member, new[] { "Health and Dental Benefits", "Pension Plan" })]
    public async Task TheArticlesPageListsTheCategorysPagesTheVisitorMaySee(string? email, string[] titles)
    {
        await using var portal = new PortalContext(server, email);

        var app = portal.RenderPage("articles/1");

        app.WaitForAssertion(() => Assert.Equal(titles, app.FindAll("a h5").Select(title => title.TextContent)), Timeout);
        Assert.Contains("Member Benefits", app.Markup);
    }

    [Theory]
    [InlineData("80000000-0000-4000-8000-000000000002", "Contributions are made for every hour worked")]
    [InlineData("80000000-0000-4000-8000-0000000000ff", "The page was not found.")]
    public async Task AnArticleShowsItsBodyAndAnUnknownOneTheServersError(string pageId, string text)
    {
        await using var portal = new PortalContext(server, ServerApiFactory.Member);

        var app = portal.RenderPage($"article/category/1/page/{pageId}");

        // WaitForAssertion retries until the text appears, which covers both an article's body and
        // the server's not-found message for an unknown id.
        app.WaitForAssertion(() => Assert.Contains(text, app.Markup), Timeout);
    }

    [Theory]
    [InlineData(typeof(MemberPortalDocumentsDesktopView))]
    [InlineData(typeof(MemberPortalDocumentsMobileView))]
    public async Task TheDocumentsViewsLinkEachDocumentToItsFile(Type view)
    {
        await using var portal = new PortalContext(server, ServerApiFactory.Member);
        // Renders MudBlazor's popover provider in the same context, because the view below is
        // rendered alone rather than inside the app's layout.
        portal.Render<MudPopoverProvider>();

        // A render fragment lets the view type from the theory data be rendered without a generic
        // argument.
        var documents = portal.Render(builder => { builder.OpenComponent(0, view); builder.CloseComponent(); });

        documents.WaitForAssertion(() => Assert.Contains("Bylaws and Agreements", documents.Markup), Timeout);
        // Distinct drops repeated hrefs, so three distinct file links must remain.
        var links = documents.FindAll("a[href*='MemberPortalDocumentFiles']").Select(link => link.GetAttribute("href")!).Distinct().ToList();
        Assert.Equal(3, links.Count);
        // The first link is fetched with no email, so the file endpoint must return a PDF to an
        // anonymous caller.
        var file = await server.CreateClient(email: null).GetAsync(links[0]);
        Assert.Equal("application/pdf", file.Content.Headers.ContentType!.MediaType);
        Assert.StartsWith("%PDF", await file.Content.ReadAsStringAsync());
    }
}
