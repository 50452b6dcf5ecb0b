/*
 * Exercises the portal's jobs pages with bunit against the shared ServerApiFactory: filtering and
 * picking jobs on /jobs, confirming picks with a callback phone, and cancelling existing bids.
 * xUnit builds a new instance per test while the fixture and its account are shared, so the
 * constructor resets the member before each test. The helpers wait for the job list to settle and
 * find buttons by their trimmed text.
 */
using AngleSharp.Dom;
using Bunit;
using MemberManager.Common;
using MemberManager.Data.DataContracts.Dispatch;
using MemberManager.MemberPortal.Client;
using MemberManager.MemberPortal.Client.Models.JobRequests;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.Stubs.ServerApi;
using MemberManager.Tests.Support;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;
using MudBlazor.Services;

namespace MemberManager.Tests.Jobs;

/// <summary>
/// Available jobs, bids and their confirmation and cancelling, through the portal's own services against the
/// in-process stand-in, as the member once on an out-of-work list (bidding is open in the seed) and holding no bids.
/// </summary>
public class JobRequestsTests : IClassFixture<ServerApiFactory>
{
    private readonly ServerApiFactory server;

    private readonly Account member;

    /// <summary>
    /// A page's load through the in-process server (the first with its start) can take longer than bunit's default wait.
    /// </summary>
    private static readonly TimeSpan Loading = TimeSpan.FromSeconds(10);

    public JobRequestsTests(ServerApiFactory server)
    {
        this.server = server;
        // This is the fixture's own account object, so changes made here and by the pages are
        // visible to every test in the class.
        this.member = server.Account(ServerApiFactory.Member);
        // Registering the member and clearing any bids gives each test the same start; the
        // null-forgiving operator assumes the member has an out-of-work status.
        this.member.OutOfWorkListStatus!.IsRegisteredOnOutOfWorkList = true;
        this.member.JobRequestBids = [];
    }

    /// <summary>
    /// Each job's pick control is a MudSwitch, so the checked attributes of these inputs show which
    /// jobs are picked, in list order.
    /// </summary>
    private static IReadOnlyList<IElement> Switches(IRenderedComponent<App> app) => app.FindAll(".mud-switch input");

    /// <summary>
    /// /jobs once it has loaded its four jobs (a click while it loads can be lost).
    /// </summary>
    private static IRenderedComponent<App> OpenJobs(PortalContext portal)
    {
        var app = portal.RenderPage("jobs");
        app.WaitForAssertion(() =>
        {
            Assert.Equal(4, Switches(app).Count);
            Assert.DoesNotContain("Please wait", app.Markup);
        }, Loading);
        return app;
    }

    /// <summary>
    /// Single throws if no button, or more than one, has this text.
    /// </summary>
    private static void ClickButton(IRenderedComponent<App> app, string text) =>
        app.FindAll("button").Single(button => button.TextContent.Trim() == text).Click();

    [Fact]
    public async Task TheMemberFiltersPicksTwoJobsAndGoesOnToConfirmThem()
    {
        await using var portal = new PortalContext(this.server, ServerApiFactory.Member);
        var app = OpenJobs(portal);

        var employer = app.FindComponents<MudSelect<string>>().Single(select => select.Instance.Label == "Employer");
        // Invokes the select's ValueChanged on the renderer's dispatcher, as a user's choice
        // would, without opening the dropdown.
        await app.InvokeAsync(() => employer.Instance.ValueChanged.InvokeAsync("Northern Steel Fabricators"));
        Assert.Equal(2, Switches(app).Count);
        Switches(app)[0].Change(true);
        Switches(app)[1].Change(true);
        // The checked attributes appear only after a re-render, so the check is retried.
        app.WaitForAssertion(() => Assert.All(Switches(app), input => Assert.True(input.HasAttribute("checked"))), Loading);
        ClickButton(app, "Next");

        app.WaitForAssertion(() => Assert.Contains("Edmonton Fabrication Shop", app.Markup), Loading);
        // The confirmation page lists only the two picked jobs; a worksite belonging only to an
        // unpicked job must not appear.
        Assert.Equal("jobs-bid-confirmation", portal.CurrentPath);
        Assert.DoesNotContain("Fort Hills Upgrader", app.Markup);
    }

    [Fact]
    public async Task JobsPickedBeforeAFilterStayPickedThroughItAndGoOnToConfirmation()
    {
        await using var portal = new PortalContext(this.server, ServerApiFactory.Member);
        var app = OpenJobs(portal);
        Switches(app)[0].Change(true);
        Switches(app)[1].Change(true);

        var employer = app.FindComponents<MudSelect<string>>().Single(select => select.Instance.Label == "Employer");
        await app.InvokeAsync(() => employer.Instance.ValueChanged.InvokeAsync("Northern Steel Fabricators"));
        // With the filter on, only one of the two picked jobs shows, and it stays checked.
        Assert.Equal([true, false], Switches(app).Select(input => input.HasAttribute("checked")));
        // Passing null clears the select, which brings back all four jobs with both earlier picks
        // still checked.
        await app.InvokeAsync(() => employer.Instance.ValueChanged.InvokeAsync(null));
        Assert.Equal([true, true, false, false], Switches(app).Select(input => input.HasAttribute("checked")));
        ClickButton(app, "Next");

        // Both picks reach confirmation, including the one hidden while the filter was on.
        app.WaitForAssertion(() => Assert.Contains("Fort Hills Upgrader", app.Markup), Loading);
        Assert.Equal("jobs-bid-confirmation", portal.CurrentPath);
        Assert.Contains("Strathcona Refinery", app.Markup);
    }

    /// <summary>
    /// The desktop view, which the page shows from the large breakpoint up.
    /// </summary>
    [Fact]
    public async Task OnAWideScreenTheJobsAreATableWhoseRowsOpenTheirDetails()
    {
        await using var portal = new PortalContext(this.server, ServerApiFactory.Member);
        // Mocks MudBlazor's window-size call with a 1400-pixel width, so the page uses its wide
        // layout.
        portal.JSInterop.Setup<BrowserWindowSize>("mudResizeListener.getBrowserWindowSize").SetResult(new BrowserWindowSize { Width = 1400, Height = 1000 });
        var app = OpenJobs(portal);
        Assert.Equal(4, app.FindAll("tbody tr").Count);
        Assert.DoesNotContain("B-Pressure test on site, 6G position", app.Markup);

        // Expanding the second job adds a details row, which takes the row count from four to
        // five.
        app.FindAll("button[aria-label='Expand job details']")[1].Click();

        app.WaitForAssertion(() => Assert.Equal(5, app.FindAll("tbody tr").Count), Loading);
        Assert.Contains("B-Pressure test on site, 6G position", app.Markup);
    }

    /// <summary>
    /// Each case lists Label=Value choices, applied in order, and the job numbers expected in page
    /// order. An empty value clears that select, so the last case gets all four jobs back.
    /// </summary>
    public static TheoryData<string[], int[]> Filters => new()
    {
        { ["Employer=Northern Steel Fabricators"], [6101, 6104] },
        { ["Worksite=Fort Hills Upgrader"], [6102] },
        { ["Open To=Members Only"], [6101, 6104] },
        { ["Classification=Boilermaker"], [6101, 6103] },
        { ["Employer=Northern Steel Fabricators", "Worksite=Edmonton Fabrication Shop"], [6104] },
        { ["Employer=Northern Steel Fabricators", "Employer="], [6101, 6102, 6103, 6104] },
    };

    /// <summary>
    /// Each chosen value narrows the list (a classification matches any position containing it); a cleared
    /// select stops narrowing.
    /// </summary>
    [Theory]
    [MemberData(nameof(Filters))]
    public async Task TheFilterKeepsTheJobsThatMatchEverySelection(string[] selections, int[] expectedJobNumbers)
    {
        await using var portal = new PortalContext(this.server, ServerApiFactory.Member);
        var app = OpenJobs(portal);

        foreach (var selection in selections.Select(selection => selection.Split('=')))
        {
            IRenderedComponent<MudSelect<string>> select = null!;
            // The select is found again for each choice, with the lookup retried, because every
            // filter change re-renders the page.
            app.WaitForAssertion(() => select = app.FindComponents<MudSelect<string>>().Single(candidate => candidate.Instance.Label == selection[0]), Loading);
            await app.InvokeAsync(() => select.Instance.ValueChanged.InvokeAsync(selection[1] == "" ? null : selection[1]));
        }

        // Reads each job's number from the pre element beside its Job ID label, giving the shown
        // jobs in page order.
        var shownJobNumbers = app.FindAll("p").Where(text => text.TextContent.Trim() == "Job ID").Select(label => int.Parse(label.ParentElement!.QuerySelector("pre")!.TextContent));
        Assert.Equal(expectedJobNumbers, shownJobNumbers);
    }

    /// <summary>
    /// The bid confirmation of the first two jobs, as Next on /jobs leaves it.
    /// </summary>
    private (PortalContext Portal, IRenderedComponent<App> App) OpenBidConfirmation()
    {
        // The caller owns the returned context and must dispose it.
        var portal = new PortalContext(this.server, ServerApiFactory.Member);
        // Fills the state container before rendering, as Next on /jobs would, so the first two
        // seeded jobs become the picks the confirmation page shows.
        portal.Services.GetRequiredService<IMemberPortalApplicationStateContainer>().JobsAvailablePageState = new JobsAvailablePageStateModel
        {
            SelectedJobRequests = this.server.State.JobRequests.JobRequests.Take(2).Select(job => new JobRequestBidModel(job)).ToList(),
            IsConfirmingSelectedJobRequests = true,
        };
        var app = portal.RenderPage("jobs-bid-confirmation");
        // The page must show three radio buttons, the phone choices the tests pick by index.
        app.WaitForAssertion(() => Assert.Equal(3, app.FindAll("input[type=radio]").Count), Loading);
        return (portal, app);
    }

    [Fact]
    public async Task ConfirmingWithTheSecondaryPhoneSendsTheBidsAndJobsShowsThemAsBid()
    {
        var (portal, app) = this.OpenBidConfirmation();
        await using var _ = portal;

        app.FindAll("input[type=radio]")[1].Click();
        app.WaitForAssertion(() => Assert.Equal("true", app.FindAll("input[type=radio]")[1].GetAttribute("aria-checked")), Loading);
        ClickButton(app, "Confirm My Selections");

        app.WaitForAssertion(() => Assert.Contains("Your Job Request Bids were successfully submitted.", app.Markup), Loading);
        Assert.Equal("jobs-confirmation", portal.CurrentPath);
        // Both bids reach the account in the order of the picked jobs, each carrying the phone
        // chosen by the second radio.
        Assert.Equal(this.server.State.JobRequests.JobRequests.Take(2).Select(job => (Guid?)job.JobRequestId), this.member.JobRequestBids.Select(bid => bid.JobRequestId));
        Assert.All(this.member.JobRequestBids, bid => Assert.Equal("7805550102", bid.CallbackPhoneNumber.Number));

        // Navigating inside the same rendered app returns to /jobs, where the two bid jobs show as
        // checked.
        portal.Services.GetRequiredService<NavigationManager>().NavigateTo("jobs");
        app.WaitForAssertion(() => Assert.Equal([true, true, false, false], Switches(app).Select(input => input.HasAttribute("checked"))), Loading);
    }

    [Fact]
    public async Task OpenedDirectlyTheBidConfirmationShowsThePhoneChoicesAndNoJobs()
    {
        await using var portal = new PortalContext(this.server, ServerApiFactory.Member);

        var app = portal.RenderPage("jobs-bid-confirmation");

        app.WaitForAssertion(() => Assert.Equal(3, app.FindAll("input[type=radio]").Count), Loading);
        // With no picks in the state container, the first job's number must not appear on the
        // page.
        Assert.DoesNotContain(this.server.State.JobRequests.JobRequests[0].JobRequestNumber.ToString(), app.Markup);
    }

    [Fact]
    public async Task AnotherNumberLeftEmptyShowsThePhoneEditorsMessageAndSendsNothing()
    {
        var (portal, app) = this.OpenBidConfirmation();
        await using var _ = portal;

        app.FindAll("input[type=radio]")[2].Click();
        app.WaitForAssertion(() => Assert.Equal("true", app.FindAll("input[type=radio]")[2].GetAttribute("aria-checked")), Loading);
        ClickButton(app, "Confirm My Selections");

        // The third radio asks for another number. Left empty, it shows the phone editor's
        // required message, the page stays on confirmation, and no bids reach the account.
        app.WaitForAssertion(() => Assert.Contains("The Phone # field is required.", app.Markup), Loading);
        Assert.Equal("jobs-bid-confirmation", portal.CurrentPath);
        Assert.Empty(this.member.JobRequestBids);
    }

    [Fact]
    public async Task CancellingRemovesTheMembersBids()
    {
        // Gives the member one existing bid, on the first job, before the page loads.
        this.member.JobRequestBids =
        [
            new JobRequestBidDto { JobRequestId = this.server.State.JobRequests.JobRequests[0].JobRequestId, CallbackPhoneNumber = new PhoneNumberDto { Number = "7805550101" } },
        ];
        this.member.Person!.MemberInfo.LastPostInTime = DateTimeOffset.Now;
        await using var portal = new PortalContext(this.server, ServerApiFactory.Member);
        var app = OpenJobs(portal);
        Assert.True(Switches(app)[0].HasAttribute("checked"));

        ClickButton(app, "Cancel My Bids");
        // The confirmation dialog's Yes button appears asynchronously, so the click is retried.
        app.WaitForAssertion(() => ClickButton(app, "Yes"), Loading);

        // No switch may stay checked, and the account must hold no bids afterwards.
        app.WaitForAssertion(() => Assert.DoesNotContain(Switches(app), input => input.HasAttribute("checked")), Loading);
        Assert.Empty(this.member.JobRequestBids);
    }
}
