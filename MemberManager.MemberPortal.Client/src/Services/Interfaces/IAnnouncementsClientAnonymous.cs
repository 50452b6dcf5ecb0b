/*
 * Declares anonymous, argument-free fetches of announcement lists for the job requests page, the
 * home page and all announcements.
 */
using MemberManager.Data.DataContracts.CMS;

namespace MemberManager.MemberPortal.Client.Services.Interfaces;

public interface IAnnouncementsClientAnonymous
{
    Task<List<MemberPortalAnnouncementListItem>> GetAnnouncementsForJobRequestsPageAsync();

    Task<List<MemberPortalAnnouncementListItem>> GetAnnouncementsForHomePageAsync();

    Task<List<MemberPortalAnnouncementListItem>> GetAllAnnouncementsAsync();
}
