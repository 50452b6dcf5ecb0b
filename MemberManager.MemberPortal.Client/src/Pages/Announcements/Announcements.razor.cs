/*
 * Loads and lists announcements for the announcements route. It picks the authorized or the
 * anonymous client by whether the current user is authenticated, and it formats each item's date.
 */
using MemberManager.Data.DataContracts.CMS;
using MemberManager.MemberPortal.Client.Models;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Announcements;

[Authorize]
[Route("/" + UrlConstants.Announcements)]
public partial class Announcements : MemberPortalComponentBase
{
    private List<MemberPortalAnnouncementListItem> announcements = new();

    [Inject]
    public IAnnouncementsClientAnonymous AnnouncementsClientAnonymous { get; set; }
    
    [Inject]
    public IAnnouncementsClientAuthorized AnnouncementsClientAuthorized { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

        var user = await GetCurrentUser();

        // Set before the breadcrumb because the breadcrumb's text is read back from
        // AppState.PageTitle.
        AppState.PageTitle = PageNameConstants.Announcements;

        SetBreadcrumbs(
            new BreadcrumbItem(AppState.PageTitle, null, true)
        );

        // Unauthenticated users get the anonymous client's list; until this completes, the field
        // holds its initial empty list.
        announcements = user.Identity.IsAuthenticated
            ? await AnnouncementsClientAuthorized.GetAllAnnouncementsAsync()
            : await AnnouncementsClientAnonymous.GetAllAnnouncementsAsync();
    }

    private static string GetAnnouncementDateToShow(MemberPortalAnnouncementListItem announcement)
    {
        // Prefers UpdatedOn when present and otherwise uses CreatedOn, formatted as abbreviated
        // month, unpadded day and four-digit year.
        if (announcement.UpdatedOn.HasValue)
        {
            return announcement.UpdatedOn.Value.ToString("MMM d, yyyy");
        }

        return announcement.CreatedOn.ToString("MMM d, yyyy");
    }
}
