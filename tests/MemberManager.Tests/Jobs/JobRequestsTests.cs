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
        this.member = server.Account(ServerApiFactory.Member);
        this.member.OutOfWorkListStatus!.IsRegisteredOnOutOfWorkList = true;
        this.member.JobRequestBids = [];
    }

    private static IReadOnlyList<IElement> Switches(IRenderedComponent<App> app) => app.FindAll(".mud-switch input");

    private static void ClickButton(IRenderedComponent<App> app, string text) =>
        app.FindAll("button").Single(button => button.TextContent.Trim() == text).Click();

    [Fact]
    public async Task TheMemberFiltersPicksTwoJobsAndGoesOnToConfirmThem()
    {
        await using var portal = new PortalContext(this.server, ServerApiFactory.Member);
        var app = portal.RenderPage("jobs");
        app.WaitForAssertion(() => Assert.Equal(4, Switches(app).Count), Loading);

        var employer = app.FindComponents<MudSelect<string>>().Single(select => select.Instance.Label == "Employer");
        await app.InvokeAsync(() => employer.Instance.ValueChanged.InvokeAsync("Northern Steel Fabricators"));
        Assert.Equal(2, Switches(app).Count);
        Switches(app)[0].Change(true);
        Switches(app)[1].Change(true);
        ClickButton(app, "Next");

        Assert.Equal("jobs-bid-confirmation", portal.CurrentPath);
        app.WaitForAssertion(() => Assert.Contains("Edmonton Fabrication Shop", app.Markup), Loading);
        Assert.DoesNotContain("Fort Hills Upgrader", app.Markup);
    }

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
        var app = portal.RenderPage("jobs");
        app.WaitForAssertion(() => Assert.Equal(4, Switches(app).Count), Loading);

        foreach (var selection in selections.Select(selection => selection.Split('=')))
        {
            var select = app.FindComponents<MudSelect<string>>().Single(select => select.Instance.Label == selection[0]);
            await app.InvokeAsync(() => select.Instance.ValueChanged.InvokeAsync(selection[1] == "" ? null : selection[1]));
        }

        var shownJobNumbers = app.FindAll("p").Where(text => text.TextContent.Trim() == "Job ID").Select(label => int.Parse(label.ParentElement!.QuerySelector("pre")!.TextContent));
        Assert.Equal(expectedJobNumbers, shownJobNumbers);
    }

    /// <summary>
    /// The bid confirmation of the first two jobs, as Next on /jobs leaves it.
    /// </summary>
    private (PortalContext Portal, IRenderedComponent<App> App) OpenBidConfirmation()
    {
        var portal = new PortalContext(this.server, ServerApiFactory.Member);
        portal.Services.GetRequiredService<IMemberPortalApplicationStateContainer>().JobsAvailablePageState = new JobsAvailablePageStateModel
        {
            SelectedJobRequests = this.server.State.JobRequests.JobRequests.Take(2).Select(job => new JobRequestBidModel(job)).ToList(),
            IsConfirmingSelectedJobRequests = true,
        };
        var app = portal.RenderPage("jobs-bid-confirmation");
        app.WaitForAssertion(() => Assert.Equal(3, app.FindAll("input[type=radio]").Count), Loading);
        return (portal, app);
    }

    [Fact]
    public async Task ConfirmingWithTheSecondaryPhoneSendsTheBidsAndJobsShowsThemAsBid()
    {
        var (portal, app) = this.OpenBidConfirmation();
        await using var _ = portal;

        app.FindAll("input[type=radio]")[1].Click();
        ClickButton(app, "Confirm My Selections");

        app.WaitForAssertion(() => Assert.Contains("Your Job Request Bids were successfully submitted.", app.Markup), Loading);
        Assert.Equal("jobs-confirmation", portal.CurrentPath);
        Assert.Equal(this.server.State.JobRequests.JobRequests.Take(2).Select(job => (Guid?)job.JobRequestId), this.member.JobRequestBids.Select(bid => bid.JobRequestId));
        Assert.All(this.member.JobRequestBids, bid => Assert.Equal("7805550102", bid.CallbackPhoneNumber.Number));

        portal.Services.GetRequiredService<NavigationManager>().NavigateTo("jobs");
        app.WaitForAssertion(() => Assert.Equal([true, true, false, false], Switches(app).Select(input => input.HasAttribute("checked"))), Loading);
    }

    [Fact]
    public async Task AnotherNumberLeftEmptyShowsThePhoneEditorsMessageAndSendsNothing()
    {
        var (portal, app) = this.OpenBidConfirmation();
        await using var _ = portal;

        app.FindAll("input[type=radio]")[2].Click();
        ClickButton(app, "Confirm My Selections");

        app.WaitForAssertion(() => Assert.Contains("The Phone # field is required.", app.Markup), Loading);
        Assert.Equal("jobs-bid-confirmation", portal.CurrentPath);
        Assert.Empty(this.member.JobRequestBids);
    }

    [Fact]
    public async Task CancellingRemovesTheMembersBids()
    {
        var bidOn = this.server.State.JobRequests.JobRequests[0];
        this.member.JobRequestBids = [new JobRequestBidDto { JobRequestId = bidOn.JobRequestId, PersonId = this.member.Person!.PersonId, CallbackPhoneNumber = new PhoneNumberDto { Number = "7805550101" } }];
        this.member.Person.MemberInfo.LastPostInTime = DateTimeOffset.Now;
        await using var portal = new PortalContext(this.server, ServerApiFactory.Member);
        var app = portal.RenderPage("jobs");
        app.WaitForAssertion(() => Assert.True(Switches(app)[0].HasAttribute("checked")), Loading);

        ClickButton(app, "Cancel My Bids");
        app.WaitForAssertion(() => ClickButton(app, "Yes"), Loading);

        app.WaitForAssertion(() => Assert.DoesNotContain(Switches(app), input => input.HasAttribute("checked")), Loading);
        Assert.Empty(this.member.JobRequestBids);
    }
}
