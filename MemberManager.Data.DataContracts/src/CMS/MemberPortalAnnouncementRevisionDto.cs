/*
 * One revision of an announcement's content, linked back to it by MemberPortalAnnouncementId.
 */
namespace MemberManager.Data.DataContracts.CMS;

public class MemberPortalAnnouncementRevisionDto : CmsContentDtoBase
{
    public Guid MemberPortalAnnouncementRevisionId { get; set; }
    public Guid MemberPortalAnnouncementId { get; set; }
}
