/*
 * Holds counts of suspensions, grievances and job requests for one worksite, stored as 64-bit
 * numbers.
 */
namespace MemberManager.Data.DataContracts.Shared;

public class WorksiteUsageSummaryModel
{
    public int WorksiteId { get; set; }

    public long PersonWorkRelatedSuspensionsCount { get; set; }

    public long GrievancesCount { get; set; }

    public long JobRequestsCount { get; set; }
}
