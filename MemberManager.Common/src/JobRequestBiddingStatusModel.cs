/*
 * Holds an open-bidding flag and an optional date, null when unset.
 */
#nullable enable
namespace MemberManager.Common;

public class JobRequestBiddingStatusModel
{
    public bool IsBiddingWindowOpen { get; set; }

    public DateOnly? CurrentBidForDate { get; set; }
}
