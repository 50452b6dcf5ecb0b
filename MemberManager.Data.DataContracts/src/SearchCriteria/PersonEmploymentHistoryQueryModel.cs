namespace MemberManager.Data.DataContracts.SearchCriteria;

/// <summary>
/// Query model, query person employments where the start date (and end date if present) falls within
/// the range specified by query start and end dates (inclusive).
/// </summary>
public class PersonEmploymentHistoryQueryModel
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
    /// The id of the person referenced by a person employment record
    /// </summary>
    public Guid? PersonId { get; set; }

    /// <summary>
    /// If not null, precedes the StartDate/EndDate values, and filters for employment dates containing this value on or after person employment "StartDate" and prior to person employment "EndDate"
    /// </summary>
    public DateOnly? SpecificTargetDate { get; set; }

    /// <summary>
    /// The date on or after which the person employment "StartDate" has to fall in order to be returned by the query
    /// </summary>
    public DateOnly? StartDate { get; set; }
    /// <summary>
    /// The date on or before which the person employment "StartDate" has to fall in order to be returned by the query
    /// </summary>
    public DateOnly? EndDate { get; set; }

    /// <summary>
    /// Comma separated words that are search for in the people's employments
    /// </summary>
    public string FreeTextSearchTerm { get; set; }
}
