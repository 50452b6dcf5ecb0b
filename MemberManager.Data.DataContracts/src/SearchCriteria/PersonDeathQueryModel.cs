namespace MemberManager.Data.DataContracts.SearchCriteria;

public class PersonDeathQueryModel : QueryModelBase
{
    /// <summary>
    /// Single query value for person death id
    /// </summary>
    public Guid? PersonDeathId { get; set; }

    /// <summary>
    /// Search for all deaths on or after this person death number
    /// </summary>
    public int? OnOrAfterFromDeathNumber { get; set; }

    /// <summary>
    /// Search for all deaths on or before this person death number
    /// </summary>
    public int? OnOrBeforeFromDeathNumber { get; set; }

    /// <summary>
    /// A bound on either side of the death number range, with no other filter, makes the model
    /// non-empty.
    /// </summary>
    public override bool IsEmpty
    {
        get
        {
            return PersonDeathId == null
                   && OnOrAfterFromDeathNumber == null
                   && OnOrBeforeFromDeathNumber == null;
        }
    }

    /// <summary>
    /// Clears both range bounds, so after this a search has no death number limits.
    /// </summary>
    public override void Reset()
    {
        PersonDeathId = null;
        OnOrAfterFromDeathNumber = null;
        OnOrBeforeFromDeathNumber = null;
    }
}
