/*
 * Holds pre-apprentice file search filters by file, person, name, registration number and contact
 * details. IsEmpty is true only when no filter is set, and Reset returns every value to that
 * state.
 */
namespace MemberManager.Data.DataContracts.SearchCriteria;

/// <summary>
/// a record model for pre-apprentice file queries
/// </summary>
public class PreApprenticeFileQueryModel : QueryModelBase
{
    public Guid? PreApprenticeFileId { get; set; }

    public Guid? PersonId { get; set; }

    public string PersonLastName { get; set; }

    public string PersonFirstName { get; set; }

    public string RegistrationNumber { get; set; }

    public string PhoneNumber { get; set; }

    public string EmailAddress { get; set; }

    /// <summary>
    /// Setting only this switch makes IsEmpty false, because it counts as a filter.
    /// </summary>
    public bool IncludeInactiveFiles { get; set; }

    public string FreeTestSearchName { get; set; }

    public override bool IsEmpty
    {
        get
        {
            // Whitespace-only strings count as unset, the same as null.
            return PreApprenticeFileId == null
                    && PersonId == null
                    && string.IsNullOrWhiteSpace(PhoneNumber)
                    && string.IsNullOrWhiteSpace(PersonLastName)
                    && string.IsNullOrWhiteSpace(PersonFirstName)
                    && string.IsNullOrWhiteSpace(RegistrationNumber)
                    && string.IsNullOrWhiteSpace(EmailAddress)
                    && IncludeInactiveFiles == false
                    && string.IsNullOrWhiteSpace(FreeTestSearchName);
        }
    }

    /// <summary>
    /// Every property reset here is one that IsEmpty checks, so IsEmpty is true right after Reset.
    /// </summary>
    public override void Reset()
    {
        PreApprenticeFileId = null;
        PersonId = null;
        PersonLastName = null;
        PersonFirstName = null;
        RegistrationNumber = null;
        PhoneNumber = null;
        EmailAddress = null;
        IncludeInactiveFiles = false;
        FreeTestSearchName = null;
    }
}
