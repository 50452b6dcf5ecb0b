/*
 * A list row for portal pages in which CurrentRevision is set directly rather than picked from a
 * history. The page fields keep the same validation attributes as the page DTO.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.CMS;

public class MemberPortalPageListItem : CmsItemDtoBase
{
    public Guid MemberPortalPageId { get; set; }

    [StringLength(400)]
    public string Url { get; set; }

    [StringLength(400)]
    public string Keywords { get; set; }

    [Required]
    [Display(Name = "Category")]
    public int? MemberPortalPageCategoryId { get; set; }
    public MemberPortalPageRevisionDto CurrentRevision { get; set; }
}
