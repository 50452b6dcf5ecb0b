/*
 * Holds a portal announcement with its full revision history. The displayed revision is picked
 * from that history by RevisionIdToDisplay.
 */
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace MemberManager.Data.DataContracts.CMS;

public class MemberPortalAnnouncementDto : CmsItemDtoBase
{
    public Guid MemberPortalAnnouncementId { get; set; }
    public bool IsShownOnJobCallouts { get; set; }
    public bool IsShownOnHomePage { get; set; }
    public List<MemberPortalAnnouncementRevisionDto> RevisionHistory { get; set; }

    [Newtonsoft.Json.JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public bool HasRevisionHistory => RevisionHistory is not null && RevisionHistory.Any();

    /// <summary>
    /// This is null when the history is null or no revision matches. A null RevisionIdToDisplay
    /// matches nothing. With ids 1, 2 and 3 and RevisionIdToDisplay 3, revision 3 is returned.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public MemberPortalAnnouncementRevisionDto CurrentRevision => RevisionHistory?.FirstOrDefault(
        rh => rh.RevisionId == RevisionIdToDisplay
    );
}
