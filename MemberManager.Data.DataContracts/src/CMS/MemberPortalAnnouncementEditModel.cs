/*
 * The form model for editing a portal announcement. It redeclares the title, body and summary with
 * their own validation, since the base item has no content fields. A static factory builds the
 * model from an announcement DTO and flattens the displayed revision's content into it.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.CMS;

public class MemberPortalAnnouncementEditModel : CmsItemDtoBase
{
    /// <summary>
    /// The base constructor runs first and sets IsVisibleToEveryone to true. A new announcement
    /// therefore starts visible to everyone, shown on the home page, and hidden from job callouts.
    /// The factory's object initializer later overwrites all three values.
    /// </summary>
    public MemberPortalAnnouncementEditModel()
    {
        IsShownOnHomePage = true;
        IsShownOnJobCallouts = false;
    }

    public Guid MemberPortalAnnouncementId { get; set; }
    public bool IsShownOnJobCallouts { get; set; }
    public bool IsShownOnHomePage { get; set; }
    
    /// <summary>
    /// The factory always sets this to false. Only the caller can turn it on.
    /// </summary>
    public bool IsCreatingNewRevision { get; set; }
    
    /// <summary>
    /// The title is required and limited to 400 characters. Empty strings are rejected.
    /// </summary>
    [StringLength(400)]
    [Required(AllowEmptyStrings = false)]
    [Display(Name = "Title")]
    public string ContentTitle { get; set; }

    [Required(AllowEmptyStrings = false)]
    [Display(Name = "Announcement Body")]
    public string ContentBody { get; set; }

    [Display(Name = "Announcement Summary")]
    [StringLength(1000)]
    public string ContentSummary { get; set; }

    /// <summary>
    /// A null dto returns null. Otherwise the title, body and summary are read from
    /// dto.CurrentRevision, so the dto's RevisionHistory must contain the revision whose RevisionId
    /// equals RevisionIdToDisplay. The dates, flags, ids and audit values are copied across
    /// unchanged.
    /// </summary>
    public static MemberPortalAnnouncementEditModel FromMemberPortalAnnouncementDto(MemberPortalAnnouncementDto dto)
    {
        if (dto == null)
        {
            return null;
        }

        return new MemberPortalAnnouncementEditModel
        {
            ContentBody = dto.CurrentRevision.ContentBody,
            ContentTitle = dto.CurrentRevision.ContentTitle,
            ContentSummary = dto.CurrentRevision.ContentSummary,
            ExpiryDate = dto.ExpiryDate,
            IsPublished = dto.IsPublished,
            IsCreatingNewRevision = false,
            StartDate = dto.StartDate,
            MemberPortalAnnouncementId = dto.MemberPortalAnnouncementId,
            RevisionIdToDisplay = dto.RevisionIdToDisplay,
            IsShownOnHomePage = dto.IsShownOnHomePage,
            IsShownOnJobCallouts = dto.IsShownOnJobCallouts,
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
