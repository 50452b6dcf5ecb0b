/*
 * Holds announcement filters for the member portal. IsEmpty looks only at the two placement flags,
 * while Reset also turns off the published and unexpired switches.
 */
namespace MemberManager.Data.DataContracts.SearchCriteria;

public class MemberPortalAnnouncementQueryModel : QueryModelBase
{
    public bool? IsShownOnJobCallouts { get; set; }
    public bool? IsShownOnHomePage { get; set; }

    public bool ShowOnlyPublished { get; set; }
    public bool ShowOnlyUnexpired { get; set; }

    public override bool IsEmpty
    {
        get
        {
            // Null means no filter here, while false is a real filter value.
            return IsShownOnJobCallouts == null
                   && IsShownOnHomePage == null;
        }
    }

    public override void Reset()
    {
        IsShownOnJobCallouts = null;
        IsShownOnHomePage = null;
        ShowOnlyPublished = false;
        ShowOnlyUnexpired = false;
    }
}
