/*
 * A list row for announcements in which CurrentRevision is a plain settable property, not picked
 * from a revision history.
 */
namespace MemberManager.Data.DataContracts.CMS;

public class MemberPortalAnnouncementListItem : CmsItemDtoBase
{
    public Guid MemberPortalAnnouncementId { get; set; }
    public bool IsShownOnJobCallouts { get; set; }
    public bool IsShownOnHomePage { get; set; }
    public MemberPortalAnnouncementRevisionDto CurrentRevision { get; set; }
}
