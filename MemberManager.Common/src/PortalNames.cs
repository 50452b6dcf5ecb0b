/*
 * Display names for the admin, member and partner portals.
 */
namespace MemberManager.Common;

public static class PortalNames
{
    public const string AdminPortal = "Admin Portal";
    public const string MemberPortal = "Member Portal";
    public const string PartnerPortal = "Partner Portal";
}
