/*
 * Holds a portal page with a URL, keywords, a required category and its full revision history. The
 * displayed revision is picked by RevisionIdToDisplay.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.CMS;

public class MemberPortalPageDto : CmsItemDtoBase
{
    public Guid MemberPortalPageId { get; set; }

    [StringLength(400)]
    public string Url { get; set; }
    
    [StringLength(400)]
    public string Keywords { get; set; }

    [Required]
    [Display(Name = "Category")]
    public int? MemberPortalPageCategoryId { get; set; }

    public List<MemberPortalPageRevisionDto> RevisionHistory { get; set; }

    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public bool HasRevisionHistory => RevisionHistory != null && RevisionHistory.Any();

    /// <summary>
    /// This is null when the history is null, RevisionIdToDisplay is null, or no revision has that
    /// id.
    /// </summary>
    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public MemberPortalPageRevisionDto CurrentRevision => RevisionHistory?.FirstOrDefault(
        rh => rh.RevisionId == RevisionIdToDisplay
    );
}
