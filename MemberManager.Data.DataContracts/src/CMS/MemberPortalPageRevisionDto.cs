/*
 * One revision of a page's content, linked back to its page by MemberPortalPageId.
 */
namespace MemberManager.Data.DataContracts.CMS;

public class MemberPortalPageRevisionDto : CmsContentDtoBase
{
    public Guid MemberPortalPageRevisionId { get; set; }
    public Guid MemberPortalPageId { get; set; }
}
