/*
 * Holds registrant search filters by email, registration source, ids and submission or approval
 * state. IsEmpty is true only when none is set, and Reset restores that state with fresh empty
 * lists.
 */
namespace MemberManager.Data.DataContracts.SearchCriteria;

/// <summary>
/// Filter query model for registrant record
/// </summary>
public class RegistrantQueryModel : QueryModelBase
{
    /// <summary>
    /// Email addresses of registrant to search
    /// </summary>
    public List<string> EmailAddresses { get; set; }

    public string? RegistrationSource { get; set; }

    public bool IncludeApprovedRegistrants { get; set; }

    public bool IncludeRejectedRegistrants { get; set; }

    public bool ExcludeNonSubmittedRegistrants { get; set; }

    public List<Guid> RegistrantIds { get; set; }

    public override bool IsEmpty
    {
        get
        {
            // Null and empty lists both count as unset, and any one of the three flags set to true
            // makes the model non-empty.
            return EmailAddresses?.Any() != true
                   && string.IsNullOrWhiteSpace(RegistrationSource)
                   && RegistrantIds?.Any() != true
                   && ExcludeNonSubmittedRegistrants == false
                   && IncludeApprovedRegistrants == false
                   && IncludeRejectedRegistrants == false;
        }
    }

    public override void Reset()
    {
        // New empty lists replace the old ones, so lists that start null become non-null after
        // Reset.
        EmailAddresses = new List<string>();
        RegistrationSource = null;
        RegistrantIds = new List<Guid>();
        ExcludeNonSubmittedRegistrants = false;
        IncludeApprovedRegistrants = false;
        IncludeRejectedRegistrants = false;
    }
}
