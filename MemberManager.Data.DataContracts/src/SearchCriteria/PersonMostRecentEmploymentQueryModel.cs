namespace MemberManager.Data.DataContracts.SearchCriteria;

/// <summary>
/// A record model for a person parameters
/// </summary>
public class PersonMostRecentEmploymentQueryModel : QueryModelBase
{
    /// <summary>
    /// The id of the employer referenced by a person employment record
    /// </summary>
    public Guid? EmployerId { get; set; }

    /// <summary>
    /// The id of the worksite referenced by a person employment record
    /// </summary>
    public int? WorksiteId { get; set; }

    /// <summary>
    /// When true, return the most recent of the personEmployment record where the end date of termination is less than or equal to today.
    /// </summary>
    public bool OnlyReturnTerminatedPersons { get; set; }

    /// <summary>
    /// Blank or whitespace-only counts as unset in IsEmpty.
    /// </summary>
    public string? TradeLevel { get; set; }

    /// <summary>
    /// OnlyReturnTerminatedPersons set to true counts as a filter even when no employer, worksite
    /// or trade level is given.
    /// </summary>
    public override bool IsEmpty
    {
        get
        {
            return EmployerId == null
                && WorksiteId == null
                && OnlyReturnTerminatedPersons == false
                && string.IsNullOrWhiteSpace(TradeLevel);
        }
    }

    /// <summary>
    /// Clears every filter, so IsEmpty is true afterwards.
    /// </summary>
    public override void Reset()
    {
        EmployerId = null;
        WorksiteId = null;
        TradeLevel = null;
        OnlyReturnTerminatedPersons = false;
    }
}
