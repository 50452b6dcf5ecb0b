/*
 * Drives the ticket add and edit pages against a stub server shared by the class. A test picks a
 * course and provider on their MudAutocomplete components and types the issued date in the current
 * culture's short date pattern. It then hands file bytes to the page's InputFile through bUnit and
 * saves. Afterwards it reads the stub's uploaded courses and stored documents to confirm what
 * arrived. The add test saves course 1 and the edit test changes course 5, so they don't overlap
 * on the shared server; the theory saves nothing and only checks the refusal message box.
 */
using System.Globalization;
using Bunit;
using MemberManager.Blazor.Shared.Services.Interfaces;
using MemberManager.Data.DataContracts.Company;
using MemberManager.Data.DataContracts.Shared;
using MemberManager.MemberPortal.Client;
using MemberManager.MemberPortal.Client.Shared;
using MemberManager.Tests.Support;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;

namespace MemberManager.Tests.Profile;

/// <summary>
/// Tickets (/profile/my-courses/add and /profile/my-courses/{id}) through the portal's own services against
/// stubs/ServerApi.
/// </summary>
public class PersonCourseEditorTests(ServerApiFactory server) : IClassFixture<ServerApiFactory>
{
    private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

    /// <summary>
    /// Small file content compared byte for byte after the round trip.
    /// </summary>
    private static readonly byte[] Scan = [0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 1, 2, 3];

    private static IRenderedComponent<App> Open(PortalContext portal, string url)
    {
        var app = portal.RenderPage(url);
        // The Ticket Issued Date label in the markup shows the form has rendered.
        app.WaitForAssertion(() => Assert.Contains("Ticket Issued Date", app.Markup), Timeout);
        return app;
    }

    private static void Click(IRenderedComponent<App> app, string text) =>
        app.FindAll("button").Single(button => button.TextContent.Trim() == text).Click();

    /// <summary>
    /// bUnit's UploadFiles raises the InputFile's change handler with this content, file name and
    /// content type.
    /// </summary>
    private static void Upload(IRenderedComponent<App> app, byte[] content, string fileName, string contentType) =>
        app.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromBinary(content, fileName, contentType: contentType));

    [Fact]
    public async Task ANewTicketArrivesAtTheServerWithItsFileAndTheFileCanBeFetchedBack()
    {
        await using var portal = new PortalContext(server, ServerApiFactory.Member);
        var app = Open(portal, "profile/my-courses/add");

        var course = app.FindComponent<MudAutocomplete<CourseDto>>();
        // SelectOptionAsync sets the value directly, skipping the search a user would type.
        await course.InvokeAsync(() => course.Instance.SelectOptionAsync(new CourseDto { CourseId = 1, CourseName = "Fall Protection", RequiresDocumentation = true }));
        var provider = app.FindComponent<MudAutocomplete<SafetyTrainingProviderListItem>>();
        await provider.InvokeAsync(() => provider.Instance.SelectOptionAsync(new SafetyTrainingProviderListItem { CompanyId = Guid.Parse("c0000000-0000-4000-8000-000000000005"), CompanyName = "Apex Safety Services" }));
        // The date is typed in the current culture's short date pattern so that it parses whatever
        // culture the test runs under.
        app.FindAll(".mud-input-control").First(control => control.TextContent.Contains("Ticket Issued Date")).QuerySelector("input")!
            .Change(new DateTime(2026, 11, 20).ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern));
        Upload(app, Scan, "ticket-scan.png", "image/png");
        Click(app, "Save");

        app.WaitForAssertion(() => Assert.Equal("my-profile", portal.CurrentPath), Timeout);
        var ticket = server.Account(ServerApiFactory.Member).UploadedCourses.Single(ticket => ticket.CourseId == 1);
        // Only the date part is compared, so any time stored with it doesn't affect the check.
        Assert.Equal((new DateTime(2026, 11, 20), Guid.Parse("c0000000-0000-4000-8000-000000000005")), (ticket.TicketIssuedDate!.Value.Date, ticket.CourseProviderCompanyId!.Value));
        Assert.Equal("ticket-scan.png", server.State.StoredDocuments[ticket.StoredDocumentId!.Value].DocumentFileName);
        Assert.Equal(Scan, server.State.StoredDocuments[ticket.StoredDocumentId.Value].DocumentData);
        // Fetching through the portal's own download service returns the same bytes that were
        // uploaded.
        Assert.Equal(Scan, await portal.Services.GetRequiredService<IStoredDocumentDownloadService>().DownloadDocumentAsync(ticket.StoredDocumentId.Value));
    }

    [Fact]
    public async Task EditingThePendingTicketSendsTheChangeAndDropsTheFileFlaggedForDeletion()
    {
        await using var portal = new PortalContext(server, ServerApiFactory.Member);
        // The id names a ticket the stub already holds with an attached file; the file's name
        // appearing in the markup shows it has loaded.
        var app = Open(portal, "profile/my-courses/a4000000-0000-4000-8000-000000000001");
        app.WaitForAssertion(() => Assert.Contains("rigging-ticket.pdf", app.Markup), Timeout);

        app.FindAll(".mud-input-control").First(control => control.TextContent.Contains("Ticket #")).QuerySelector("input")!.Change("RF-7782");
        // The filled error button flags the file for deletion; waiting for the line-through style
        // confirms the flag took effect before Save.
        app.Find("button.mud-button-filled-error").Click();
        app.WaitForAssertion(() => Assert.Contains("line-through", app.Markup));
        Click(app, "Save");

        app.WaitForAssertion(() => Assert.Equal("my-profile", portal.CurrentPath), Timeout);
        var ticket = server.Account(ServerApiFactory.Member).UploadedCourses.Single(ticket => ticket.CourseId == 5);
        Assert.Equal(("RF-7782", null), (ticket.TicketNumber, ticket.StoredDocumentId));
        // The stored document itself is gone, not only the ticket's link to it.
        Assert.DoesNotContain(Guid.Parse("f0000000-0000-4000-8000-000000000005"), server.State.StoredDocuments.Keys);
    }

    /// <summary>
    /// A text file is refused for its type, and a PDF of exactly MaximumFileSize bytes is refused
    /// for its size, so a file at the limit is already too large.
    /// </summary>
    [Theory]
    [InlineData("notes.txt", "text/plain", 13, "Selected File is not Accepted")]
    [InlineData("scan.pdf", "application/pdf", MemberPortalComponentBase.MaximumFileSize, "File too large.")]
    public async Task AFileOfAnotherTypeOrOfTheMaximumSizeIsRefusedWithItsMessage(string fileName, string contentType, long size, string message)
    {
        await using var portal = new PortalContext(server, ServerApiFactory.Member);
        var app = Open(portal, "profile/my-courses/add");

        // The upload's handler waits for the message box, so the file is dropped on another thread and the box closed here.
        var upload = Task.Run(() => Upload(app, new byte[size], fileName, contentType));

        // The message box blocks the upload call, so the test waits for its text here and clicks
        // OK to let the call return. Awaiting the upload then surfaces any exception it threw.
        app.WaitForAssertion(() => Assert.Contains(message, app.Find(".mud-dialog").TextContent), Timeout);
        Click(app, "OK");
        await upload;
    }
}
