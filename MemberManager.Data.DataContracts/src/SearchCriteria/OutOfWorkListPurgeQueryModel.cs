/*
 * Holds purge filters made of registry ids, person ids and a purge date. IsEmpty is true when both
 * lists are empty and no date is set, and Reset returns to that state.
 */
namespace MemberManager.Data.DataContracts.SearchCriteria;

public class OutOfWorkListPurgeQueryModel : QueryModelBase
{
    public List<int> OutOfWorkRegistryIds { get; set; } = new List<int>();
    public List<Guid> PersonIds { get; set; } = new List<Guid>();
    public DateTimeOffset? PurgeDate { get; set; }

    public override bool IsEmpty
    {
        get
        {
            return OutOfWorkRegistryIds?.Any() == false
                   && PersonIds?.Any() == false
                   && PurgeDate == null;
        }
    }

    public override void Reset()
    {
        // Cleared in place, so the same list instances stay attached.
        OutOfWorkRegistryIds.Clear();
        PersonIds.Clear();
        PurgeDate = null;
    }
}
