/*
 * Opens the member's job history page, picks a dispatch and confirms, then checks either the PDF
 * passed to the JavaScript openFile call or the error shown when the server cannot make the slip.
 */
using System.Text;
using Bunit;
using MemberManager.Tests.Support;

namespace MemberManager.Tests.Jobs;

/// <summary>
/// The member's job history and its dispatch slips, through the portal's own services against the in-process
/// stand-in.
/// </summary>
public class JobHistoryTests(ServerApiFactory server) : IClassFixture<ServerApiFactory>
{
    private static readonly TimeSpan Loading = TimeSpan.FromSeconds(10);

    [Fact]
    public async Task ADispatchOfTheLatestYearOpensItsSlipAsAPdf()
    {
        await using var portal = new PortalContext(server, ServerApiFactory.Member);
        // Mocks the shared FileUtils module, so the openFile call is recorded rather than run in a
        // browser.
        var fileUtils = portal.JSInterop.SetupModule("./_content/MemberManager.Blazor.Shared/FileUtils.js");
        // Accepts any arguments and completes with an empty string, so the page's call returns.
        fileUtils.Setup<string>("openFile", _ => true).SetResult("");
        var app = portal.RenderPage("job-history");
        app.WaitForAssertion(() => Assert.Equal(2, app.FindAll(".mud-list-item").Count), Loading);
        Assert.DoesNotContain("Westshore Refining Services", app.Markup);

        app.FindAll(".mud-list-item").First(item => item.TextContent.Contains("Northern Steel Fabricators")).Click();
        // The dialog's Yes button may not be rendered yet, so the click sits inside
        // WaitForAssertion and is retried until it works.
        app.WaitForAssertion(() => app.FindAll("button").Single(button => button.TextContent.Trim() == "Yes").Click(), Loading);

        app.WaitForAssertion(() => Assert.Single(fileUtils.Invocations["openFile"]), Loading);
        var opened = fileUtils.Invocations["openFile"].Single().Arguments;
        Assert.Equal("application/pdf", opened[0]);
        // The second argument holds the file's bytes, which must begin with the PDF header.
        Assert.StartsWith("%PDF", Encoding.ASCII.GetString((byte[])opened[1]!));
    }

    [Fact]
    public async Task ASlipTheReportServiceCannotMakeShowsItsError()
    {
        var member = server.Account(ServerApiFactory.Member);
        await using var portal = new PortalContext(server, ServerApiFactory.Member);
        var app = portal.RenderPage("job-history");
        app.WaitForAssertion(() => Assert.Equal(2, app.FindAll(".mud-list-item").Count), Loading);
        var jobHistory = member.JobHistory;
        // Emptying the job history after the list has loaded makes the slip request fail. The
        // finally block restores it because the account is shared with every test through the
        // class fixture.
        member.JobHistory = [];
        try
        {
            app.FindAll(".mud-list-item")[0].Click();
            app.WaitForAssertion(() => app.FindAll("button").Single(button => button.TextContent.Trim() == "Yes").Click(), Loading);

            app.WaitForAssertion(() => Assert.Contains("The report service could not make the report", app.Markup), Loading);
        }
        finally
        {
            member.JobHistory = jobHistory;
        }
    }
}
