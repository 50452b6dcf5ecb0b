namespace MemberManager.Data.DataContracts.SearchCriteria;

/// <summary>
/// Base for search criteria: each subclass decides which of its fields count toward IsEmpty and
/// what Reset restores.
/// </summary>
public abstract class QueryModelBase
{
    /// <summary>
    /// if UseContainsStringSearch is set to true, then string filter values will be "contains" search queries (value%),
    /// otherwise it will be an "ends with" query (%value)
    /// </summary>
    public bool UseContainsStringSearch { get; set; }

    /// <summary>
    /// Search model to indicate whether there are any filter values specified (i.e., some property is not empty/null)
    /// </summary>
    public abstract bool IsEmpty { get; }

    /// <summary>
    /// Clear any search fields
    /// </summary>
    public abstract void Reset();
}
