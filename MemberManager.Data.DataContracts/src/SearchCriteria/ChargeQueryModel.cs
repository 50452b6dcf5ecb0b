/*
 * Filters charges by person and by an optional outstanding-only flag. A false flag still counts as
 * a set filter, because IsEmpty checks only HasValue.
 */
namespace MemberManager.Data.DataContracts.SearchCriteria;

public class ChargeQueryModel : QueryModelBase
{
    public Guid? PersonId { get; set; }

    public bool? ShowOnlyOutstandingCharges { get; set; }

    public override bool IsEmpty => !PersonId.HasValue && !ShowOnlyOutstandingCharges.HasValue;

    public override void Reset()
    {
        PersonId                   = null;
        ShowOnlyOutstandingCharges = null;
    }
}
