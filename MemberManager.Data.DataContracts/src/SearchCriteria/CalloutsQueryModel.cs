/*
 * Filters callouts by bid date, posted-in flag and registry ids. Reset seeds BidDate with today's
 * local date, so a freshly reset model reports IsEmpty as false.
 */
namespace MemberManager.Data.DataContracts.SearchCriteria;

public class CalloutsQueryModel : QueryModelBase
{
    public DateOnly? BidDate { get; set; }
    
    public bool IsShowingOnlyPostedInPersons { get; set; }
    
    /// <summary>
    /// IsEmpty treats a null list the same as an empty one.
    /// </summary>
    public List<int> OutOfWorkRegistryIds { get; set; } = new();

    public override bool IsEmpty
        => (OutOfWorkRegistryIds == null || !OutOfWorkRegistryIds.Any()) && !BidDate.HasValue && !IsShowingOnlyPostedInPersons;

    public override void Reset()
    {
        BidDate                       = DateOnly.FromDateTime(DateTime.Now);
        IsShowingOnlyPostedInPersons  = false;
        OutOfWorkRegistryIds          = new List<int>();
    }
}
