/*
 * Filters companies by name and type. IncludeArchivedRecords is left out of IsEmpty, so a model
 * with only that flag set still reports empty, while Reset clears all three.
 */
namespace MemberManager.Data.DataContracts.SearchCriteria;

public class CompanyQueryModel : QueryModelBase
{
    public string CompanyName { get; set; }

    public int? CompanyTypeId { get; set; }

    public bool IncludeArchivedRecords { get; set; }

    public override bool IsEmpty => string.IsNullOrWhiteSpace(CompanyName) && !CompanyTypeId.HasValue;

    public override void Reset()
    {
        CompanyName            = null;
        CompanyTypeId          = null;
        IncludeArchivedRecords = false;
    }
}
