/*
 * The form model for editing a portal page. It redeclares the title, body and summary with their
 * own validation rules. The factory fills it from a page DTO, taking the content from the DTO's
 * displayed revision. With no constructor of its own, a new model gets only the base default of
 * visible to everyone.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.CMS;

public class MemberPortalPageEditModel : CmsItemDtoBase
{
    public Guid MemberPortalPageId { get; set; }
    /// <summary>
    /// The factory always sets this to false.
    /// </summary>
    public bool IsCreatingNewRevision { get; set; }

    [StringLength(400)]
    public string Url { get; set; }
    
    [StringLength(400)]
    public string Keywords { get; set; }

    /// <summary>
    /// The category is nullable so that an unselected category fails Required instead of becoming
    /// 0.
    /// </summary>
    [Required]
    [Display(Name = "Page Category")]
    public int? MemberPortalPageCategoryId { get; set; }

    /// <summary>
    /// The title is required, limited to 400 characters, and may not be empty.
    /// </summary>
    [StringLength(400)]
    [Required(AllowEmptyStrings = false)]
    [Display(Name = "Title")]
    public string ContentTitle { get; set; }

    [Required(AllowEmptyStrings = false)]
    [Display(Name = "Page Body")]
    public string ContentBody { get; set; }
    
    [Display(Name = "Page Summary")]
    [StringLength(1000)]
    public string ContentSummary { get; set; }

    /// <summary>
    /// A null dto returns null. Otherwise the content is read through dto.CurrentRevision, so the
    /// history must contain the revision named by RevisionIdToDisplay. The URL, keywords, category,
    /// dates, audience flags and audit values are copied directly.
    /// </summary>
    public static MemberPortalPageEditModel FromMemberPortalPageDto(MemberPortalPageDto dto)
    {
        if (dto == null)
        {
            return null;
        }

        return new MemberPortalPageEditModel
        {
            ContentBody = dto.CurrentRevision.ContentBody,
            ContentTitle = dto.CurrentRevision.ContentTitle,
            ContentSummary = dto.CurrentRevision.ContentSummary,
            MemberPortalPageCategoryId = dto.MemberPortalPageCategoryId,
            ExpiryDate = dto.ExpiryDate,
            IsPublished = dto.IsPublished,
            IsCreatingNewRevision = false,
            StartDate = dto.StartDate,
            MemberPortalPageId = dto.MemberPortalPageId,
            RevisionIdToDisplay = dto.RevisionIdToDisplay,
            Url = dto.Url,
            Keywords = dto.Keywords,
            CreatedBy = dto.CreatedBy,
            CreatedOn = dto.CreatedOn,
            UpdatedBy = dto.UpdatedBy,
            UpdatedOn = dto.UpdatedOn,
            IsVisibleToEveryone = dto.IsVisibleToEveryone,
            IsVisibleToMembers = dto.IsVisibleToMembers,
            IsVisibleToPermits = dto.IsVisibleToPermits,
            IsVisibleToRetiredUsers = dto.IsVisibleToRetiredUsers,
            IsVisibleToTravelCards = dto.IsVisibleToTravelCards,
            IsVisibleToApprovedPreApprentices = dto.IsVisibleToApprovedPreApprentices
        };
    }
}
