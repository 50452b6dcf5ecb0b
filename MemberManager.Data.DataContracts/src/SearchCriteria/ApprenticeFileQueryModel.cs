/*
 * Holds the search filters for apprentice files and reports, through IsEmpty, whether any filter
 * has been supplied. Reset returns every filter to its unset state, which makes IsEmpty true
 * again.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.SearchCriteria;

public class ApprenticeFileQueryModel : QueryModelBase
{
    public Guid? PersonId { get; set; }

    public string ApprenticeFileNumber { get; set; }

    public string PersonLastName { get; set; }

    public string PersonFirstName { get; set; }

    public string RegistrationNumber { get; set; }

    public string PhoneNumber { get; set; }

    public string EmailAddress { get; set; }

    /// <summary>
    /// The list starts empty, but the setter can still assign null, and both IsEmpty and Reset
    /// allow for that.
    /// </summary>
    public List<Guid> ApprenticeFileIds { get; set; } = new();
    
    /// <summary>
    /// Validation caps this filter at four characters.
    /// </summary>
    [StringLength(4)]
    [Display(Name = "SIN #")]
    public string SocialInsuranceNumberEndsWith { get; set; }

    public bool? IncludeInactiveFiles { get; set; }

    /// <summary>
    /// A filter counts as set when the id list has at least one entry, a nullable value has a
    /// value, or a string has a non-whitespace character. Setting IncludeInactiveFiles to false
    /// therefore already makes the model non-empty.
    /// </summary>
    public override bool IsEmpty => ApprenticeFileIds?.Any() != true && !PersonId.HasValue && string.IsNullOrWhiteSpace(PhoneNumber) && string.IsNullOrWhiteSpace(ApprenticeFileNumber) && string.IsNullOrWhiteSpace(PersonLastName) && string.IsNullOrWhiteSpace(PersonFirstName) && string.IsNullOrWhiteSpace(RegistrationNumber) && string.IsNullOrWhiteSpace(SocialInsuranceNumberEndsWith) && string.IsNullOrWhiteSpace(EmailAddress) && !IncludeInactiveFiles.HasValue;

    public override void Reset()
    {
        // This ensures the list is not null and holds no ids.
        ApprenticeFileIds ??= new List<Guid>();
        // Clearing in place, rather than assigning a new list, also empties the list for any other
        // code that holds this same reference.
        ApprenticeFileIds.Clear();

        PersonId                      = null;
        ApprenticeFileNumber          = null;
        PersonLastName                = null;
        PersonFirstName               = null;
        RegistrationNumber            = null;
        PhoneNumber                   = null;
        SocialInsuranceNumberEndsWith = null;
        EmailAddress                  = null;
        IncludeInactiveFiles          = null;
    }
}
