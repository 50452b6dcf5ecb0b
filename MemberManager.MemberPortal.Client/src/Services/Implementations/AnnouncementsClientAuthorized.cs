/*
 * Mirrors the anonymous announcements client with the same three routes, but under the
 * AnnouncementsAuthorized base and through the ServerApi named client instead of
 * ServerApiAnonymous. Each method returns the list that the inherited GetAsync deserializes for
 * its route.
 */
using MemberManager.Blazor.Shared.Services;
using MemberManager.Data.DataContracts.CMS;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using static MemberManager.Blazor.Shared.Models.MemberManagerClientConstants;

namespace MemberManager.MemberPortal.Client.Services.Implementations;

public class AnnouncementsClientAuthorized(IHttpClientFactory httpFactory) : ServerApiClientBase(httpFactory, HttpClientNames.ServerApi), IAnnouncementsClientAuthorized
{
    private const string BaseUrl = "AnnouncementsAuthorized";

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
        // The interpolation yields exactly BaseUrl, so this requests the full list at the bare
        // base route, the same as the anonymous client does.
        return await GetAsync<List<MemberPortalAnnouncementListItem>>($"{BaseUrl}");
    }
}
