/*
 * Holds a single optional person filter. The model is empty exactly when PersonId is null, and
 * Reset sets it back to null.
 */
namespace MemberManager.Data.DataContracts.SearchCriteria;

public class PersonPaymentsQueryModel : QueryModelBase
{
    public Guid? PersonId { get; set; }

    public override bool IsEmpty
    {
        get
        {
            return PersonId == null;
        }
    }

    public override void Reset()
    {
        PersonId = null;
    }
}
