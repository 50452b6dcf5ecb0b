/*
 * Holds filters for finding people who are currently working, by company, worksites, positions or
 * job request. IsEmpty checks the lists through the two Has helpers, and Reset clears all filters
 * in place.
 */
using System.Text.Json.Serialization;

namespace MemberManager.Data.DataContracts.SearchCriteria;

/// <summary>
/// a record model for currently working persons query parameters
/// </summary>
public class PersonCurrentlyWorkingQueryModel : QueryModelBase
{
    public Guid? CompanyId { get; set; }

    public List<int> WorksiteIds { get; set; } = new List<int>();

    public List<string> PositionNames { get; set; } = new List<string>();

    public Guid? JobRequestId { get; set; }

    public int? JobRequestNumber { get; set; }
    public bool LimitToDispatchedToday { get; set; }

    /// <summary>
    /// Computed from WorksiteIds and left out of JSON, so it is never sent or read as a value of
    /// its own.
    /// </summary>
    [JsonIgnore]
    public bool HasWorksiteIds => (WorksiteIds?.Any() == true);

    [JsonIgnore]
    public bool HasPositionNames => (PositionNames?.Any() == true);

    public override bool IsEmpty
    {
        get
        {
            // LimitToDispatchedToday alone is enough to make the model non-empty.
            return CompanyId == null
                && HasWorksiteIds == false
                && HasPositionNames == false
                && JobRequestId == null
                && JobRequestNumber == null
                && LimitToDispatchedToday == false;
        }
    }

    public override void Reset()
    {
        CompanyId = null;
        WorksiteIds.Clear();
        PositionNames.Clear();
        JobRequestId = null;
        JobRequestNumber = null;
        LimitToDispatchedToday = false;
    }
}
