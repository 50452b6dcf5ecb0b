/*
 * Holds a date range and an include-resolved switch for update failure queries. Only the dates
 * decide IsEmpty, so setting the switch alone leaves it true.
 */
namespace MemberManager.Data.DataContracts.SearchCriteria;

public class RsapUpdateFailureQueryModel : QueryModelBase
{
    public bool IncludeResolvedRecords { get; set; }
    public DateTimeOffset? StartDate { get; set; }
    public DateTimeOffset? EndDate { get; set; }

    public override bool IsEmpty
    {
        get
        {
            return StartDate == null && EndDate == null;
        }
    }

    public override void Reset()
    {
        IncludeResolvedRecords = false;
        StartDate = null;
        EndDate = null;
    }
}
