/*
 * Wraps one available job item for bidding with a selection flag and a details flag that only
 * ToggleShowDetails changes.
 */
using MemberManager.Data.DataContracts.Web;

namespace MemberManager.MemberPortal.Client.Models.JobRequests;

public class JobRequestBidModel
{
    public JobRequestBidModel(MemberPortalAvailableJobListItem availableJobListItem)
    {
        AvailableJobListItem = availableJobListItem ?? throw new ArgumentNullException(nameof(availableJobListItem));
    }

    public MemberPortalAvailableJobListItem AvailableJobListItem { get; }
    
    public bool IsShowingDetails { get; private set; }
    
    public bool IsSelected { get; set; }
    
    /// <summary>
    /// Flips the flag and returns its new value: false becomes true, and true is returned.
    /// </summary>
    public bool ToggleShowDetails()
    {
        this.IsShowingDetails = !this.IsShowingDetails;

        return this.IsShowingDetails;
    }

    public void ToggleShowDetails(bool newState)
    {
        this.IsShowingDetails = newState;
    }
}
