namespace MemberManager.Common;

public static class JobRequestBidTypeConstants
{
    /// <summary>
    /// Same text as PortalNames.MemberPortal.
    /// </summary>
    public const string MemberPortal = "Member Portal";
    public const string WalkIn = "Walk-in"; // Mostly, when a member arrives at front office to wait for a job themselves on site
    public const string CallIn = "Call-in"; // Mostly, when a member calls to confirm for a job
}
