namespace MemberManager.Common;
/// <summary>
/// Values are compared as exact strings; the NotWorking value contains a space.
/// </summary>
public class WorkingStatus
{
    /// <summary>
    /// Marks a members work status as currently Working or dispatched to a different union's Job request
    /// </summary>
    public const string Working = "Working";
    /// <summary>
    /// Marks a member's works status as Not Working
    /// </summary>
    public const string NotWorking = "Not Working";
}
