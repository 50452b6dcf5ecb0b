/*
 * Renders the portal's NavMenu once for each kind of visitor and compares the exact, ordered list
 * of link captions. Each case registers the program's application services, Application Insights
 * and a named anonymous HttpClient whose handler answers every request with one active page
 * category, Safety. The visitor decides whether a user is signed in, whether the registration is
 * approved, whether a member person record exists with the quality control flag, and whether
 * dispatching is enabled. These values go into the state container before the menu renders.
 */
using System.Net;
using System.Text;
using BlazorApplicationInsights;
using Bunit;
using MemberManager.Common.Configuration;
using MemberManager.Data.DataContracts.Person;
using MemberManager.Data.DataContracts.Web;
using MemberManager.MemberPortal.Client.Services;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.Extensions.DependencyInjection;

namespace MemberManager.Tests.Portal;

/// <summary>
/// The drawer's links for each kind of visitor, rendered through the services the program
/// registers, with the page-categories lookup answered by a canned server.
/// </summary>
public class NavMenuTests
{
    /// <summary>
    /// Returns the same one-category JSON body for any request, whatever its path, so the menu's
    /// category lookup never leaves the process.
    /// </summary>
    private sealed class PageCategoriesHandler : HttpMessageHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) =>
            Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK)
            {
                RequestMessage = request,
                Content = new StringContent("""[{"MemberPortalPageCategoryId":3,"Description":"Safety","IsActive":true}]""", Encoding.UTF8, "application/json"),
            });
    }

    /// <summary>
    /// SignedOut sets no user and no registration; Registrant is signed in with an unapproved
    /// registration; the three member kinds have an approved registration and a person.
    /// </summary>
    public enum Visitor { SignedOut, Registrant, Member, QualityControlMember, MemberWithDispatchingOff }

    /// <summary>
    /// Expected captions in menu order, with Safety from the canned category last in every list.
    /// Quality control members lose Jobs Available and My Job History, and members with dispatching
    /// off lose Transfer Credits.
    /// </summary>
    public static TheoryData<Visitor, string[]> Links => new()
    {
        { Visitor.SignedOut, ["Home", "Jobs Available", "Articles", "Safety"] },
        { Visitor.Registrant, ["Home", "Registration Profile", "Jobs Available", "Documents", "Announcements", "Articles", "Safety"] },
        { Visitor.Member, ["Home", "My Profile", "Jobs Available", "My Job History", "My Payments", "Transfer Credits", "Documents", "Announcements", "Articles", "Safety"] },
        { Visitor.QualityControlMember, ["Home", "My Profile", "My Payments", "Transfer Credits", "Documents", "Announcements", "Articles", "Safety"] },
        { Visitor.MemberWithDispatchingOff, ["Home", "My Profile", "Jobs Available", "My Job History", "My Payments", "Documents", "Announcements", "Articles", "Safety"] },
    };

    [Theory]
    [MemberData(nameof(Links))]
    public async Task ShowsTheLinksEachVisitorMayOpen(Visitor visitor, string[] expectedLinks)
    {
        // The program's services hold some that only dispose asynchronously.
        await using var context = new BunitContext();
        // Loose mode gives default results to JavaScript calls the test hasn't set up instead of
        // failing the render.
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        context.Services.AddApplicationServices();
        context.Services.AddBlazorApplicationInsights();
        // Only requests made through the client with this name get the canned handler.
        context.Services.AddHttpClient("ServerApiAnonymous", client => client.BaseAddress = new Uri("https://localhost:5101/"))
            .ConfigurePrimaryHttpMessageHandler(() => new PageCategoriesHandler());
        // The test starts unauthenticated; SetAuthorized below signs in a user under the given
        // name for every visitor but SignedOut.
        var authorization = context.AddAuthorization();

        var appState = context.Services.GetRequiredService<IMemberPortalApplicationStateContainer>();
        appState.Configuration = new MemberPortalConfigurationDto
        {
            MemberPortalFeatureConfiguration = new MemberPortalFeatureConfiguration { IsDispatchingEnabled = visitor != Visitor.MemberWithDispatchingOff },
        };
        if (visitor != Visitor.SignedOut)
        {
            authorization.SetAuthorized("Jamie Chen");
            appState.Registration = new RegistrantDto { IsApproved = visitor != Visitor.Registrant };
        }
        if (visitor is Visitor.Member or Visitor.QualityControlMember or Visitor.MemberWithDispatchingOff)
        {
            appState.Person = new PersonDto { MemberInfo = new PersonMemberInfoDto { IsQualityControlPersonnel = visitor == Visitor.QualityControlMember } };
        }

        var navMenu = context.Render<NavMenu>();

        // Retried after each render so that the Safety link, fetched over HTTP, has time to
        // appear.
        navMenu.WaitForAssertion(() => Assert.Equal(expectedLinks, navMenu.FindAll(".mud-nav-link-text").Select(link => link.TextContent.Trim())));
    }
}
