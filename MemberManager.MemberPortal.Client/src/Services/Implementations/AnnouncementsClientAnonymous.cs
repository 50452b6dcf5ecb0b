/*
 * Fetches announcement lists for the member portal from the server API through the
 * ServerApiAnonymous named client, with one method per page. Each method passes a route under the
 * AnnouncementsAnonymous base to the inherited GetAsync and returns the list it deserializes.
 */
using MemberManager.Blazor.Shared.Services;
using MemberManager.Data.DataContracts.CMS;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using static MemberManager.Blazor.Shared.Models.MemberManagerClientConstants;

namespace MemberManager.MemberPortal.Client.Services.Implementations;

public class AnnouncementsClientAnonymous(IHttpClientFactory httpFactory) : ServerApiClientBase(httpFactory, HttpClientNames.ServerApiAnonymous), IAnnouncementsClientAnonymous
{
    private const string BaseUrl = "AnnouncementsAnonymous";

    public async Task<List<MemberPortalAnnouncementListItem>> GetAnnouncementsForJobRequestsPageAsync()
    {
        return await GetAsync<List<MemberPortalAnnouncementListItem>>($"{BaseUrl}/job-requests");
    }

    public async Task<List<MemberPortalAnnouncementListItem>> GetAnnouncementsForHomePageAsync()
    {
        return await GetAsync<List<MemberPortalAnnouncementListItem>>($"{BaseUrl}/home-page");
    }

    public async Task<List<MemberPortalAnnouncementListItem>> GetAllAnnouncementsAsync()
    {
        // The bare base route, with no page suffix, is used for the full list rather than a
        // page-specific one.
        return await GetAsync<List<MemberPortalAnnouncementListItem>>(BaseUrl);
    }
}
