/*
 * Holds job request search filters, including vacancy fields. IsEmpty is true only when no filter
 * is set, and Reset restores that state. Clone gives a shallow copy through IStronglyCloneable.
 */
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.SearchCriteria;

/// <summary>
/// a record model for a jobRequest query
/// </summary>
public class JobRequestQueryModel : QueryModelBase, IStronglyCloneable<JobRequestQueryModel>
{
    public int? JobRequestNumber { get; set; }

    public Guid? CompanyId { get; set; }
    public string? CompanyName { get; set; }
    public string? WorksiteName { get; set; }
    public int? WorksiteId { get; set; }

    /// <summary>
    /// Starts as an empty array rather than null, so a new instance shows no status filter.
    /// </summary>
    public IEnumerable<int> JobRequestStatusTypeIds { get; set; } = Array.Empty<int>();

    public int? JobRequestTypeId { get; set; }

    // Vacancy fields

    public int? RequestOpenToTypeId { get; set; }
    public string? RequestOpenToTypeName { get; set; }

    public int? FieldPositionTypeId { get; set; }
    public int? ShopPositionTypeId { get; set; }
    public string? PositionName { get; set; }

    public override bool IsEmpty
    {
        get
        {
            // Every condition must hold, so one non-blank string, set id or non-empty status list
            // makes the model non-empty.
            return JobRequestNumber == null
                && CompanyId == null
                && string.IsNullOrWhiteSpace(CompanyName)
                && string.IsNullOrWhiteSpace(WorksiteName)
                && WorksiteId == null
                && JobRequestStatusTypeIds?.Any() != true
                && JobRequestTypeId == null
                && RequestOpenToTypeId == null
                && string.IsNullOrWhiteSpace(RequestOpenToTypeName)
                && FieldPositionTypeId == null
                && ShopPositionTypeId == null
                && string.IsNullOrWhiteSpace(PositionName);
        }
    }

    public override void Reset()
    {
        JobRequestNumber = null;
        CompanyId = null;
        CompanyName = null;
        WorksiteName = null;
        WorksiteId = null;
        // Assigns a new empty list instead of clearing the old one, so a collection held
        // elsewhere, such as one shared with a clone, is left untouched.
        JobRequestStatusTypeIds = new List<int>();
        JobRequestTypeId = null;
        RequestOpenToTypeId = null;
        RequestOpenToTypeName = null;
        FieldPositionTypeId = null;
        ShopPositionTypeId = null;
        PositionName = null;
    }

    public JobRequestQueryModel Clone()
    {
        // MemberwiseClone copies each property value, so the clone refers to the same
        // JobRequestStatusTypeIds collection as the original until either one assigns a new
        // collection.
        return (JobRequestQueryModel)MemberwiseClone();
    }
}
