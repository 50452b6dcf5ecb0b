/*
 * Maps five grievance statuses to ids, defaulting to 1 through 5, and derives two subsets from
 * them.
 */
namespace MemberManager.Common.Configuration;

public class GrievanceStatusTypeConfiguration
{
    public int PendingTypeId { get; set; } = 1;

    public int OpenTypeId { get; set; } = 2;

    public int WithdrawnTypeId { get; set; } = 3;

    public int SettledTypeId { get; set; } = 4;

    public int CancelledTypeId { get; set; } = 5;

    public List<int> AllValues =>
    [
        PendingTypeId, OpenTypeId, WithdrawnTypeId, SettledTypeId, CancelledTypeId
    ];

    /// <summary>
    /// The closed subset is withdrawn, settled and cancelled; pending and open are excluded. Like
    /// AllValues it is rebuilt on each read, so it follows later changes to the ids.
    /// </summary>
    public List<int> ClosedStatues =>
    [
        WithdrawnTypeId, SettledTypeId, CancelledTypeId
    ];

    /// <summary>
    /// A narrower subset of the closed statuses: cancelled is closed but is not counted here.
    /// </summary>
    public List<int> DecisionStatues =>
    [
        WithdrawnTypeId, SettledTypeId
    ];

    public bool IsValidStatus(int? statusTypeId)
    {
        // Null and zero fail before the list is searched; any other id must match one of the five
        // configured statuses.
        return statusTypeId.HasValue && statusTypeId!=0 && AllValues.Contains(statusTypeId.Value);
    }

    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
