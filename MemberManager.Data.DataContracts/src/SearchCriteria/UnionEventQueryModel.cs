/*
 * Holds union event filters on type, name and status, plus three include switches. IsEmpty is true
 * only when none is set, and Reset turns every switch off and clears the rest.
 */
namespace MemberManager.Data.DataContracts.SearchCriteria;

/// <summary>
/// a record model for a union events query parameters
/// </summary>
public class UnionEventQueryModel : QueryModelBase
{
    public bool IncludePastEvents { get; set; }

    public bool IncludeCompletedEvents { get; set; }

    public bool IncludeCancelledEvents { get; set; }

    public int? UnionEventTypeId { get; set; }

    public string UnionEventName { get; set; }

    public string EventStatus { get; set; }

    public override bool IsEmpty
    {
        get
        {
            // Each include switch counts as a filter, so setting only IncludePastEvents makes the
            // model non-empty.
            return IncludePastEvents == false
                && IncludeCompletedEvents == false
                && IncludeCancelledEvents == false
                && UnionEventTypeId == null
                && string.IsNullOrWhiteSpace(UnionEventName)
                && string.IsNullOrWhiteSpace(EventStatus);
        }
    }

    public override void Reset()
    {
        IncludePastEvents = false;
        IncludeCompletedEvents = false;
        IncludeCancelledEvents = false;
        UnionEventTypeId = null;
        UnionEventName = null;
        EventStatus = null;
    }
}
