/*
 * Claim type keys the principal extensions use to store and read the user's profile values.
 */
namespace MemberManager.Common;

public class MicrosoftGraphClaimTypes
{
    public const string DisplayName = "graph_name";
    public const string Email = "graph_email";
    public const string Photo = "graph_photo";
    public const string TimeZone = "graph_timezone";
    public const string DateFormat = "graph_dateformat";
    public const string TimeFormat = "graph_timeformat";
}
