/*
 * Holds person search filters on ids, names, birth date, contact details, registration number and
 * the ending of a social insurance number. IsEmpty is true only when none of these is set. Reset
 * clears all of them and also the base string-matching mode.
 */
using MemberManager.Common.Extensions;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.SearchCriteria;

/// <summary>
/// a record model for a member profile query parameters
/// </summary>
public class PersonQueryModel : QueryModelBase
{
    public Guid? PersonId { get; set; }

    /// <summary>
    /// These id lists have no initializer, so they start null; IsEmpty treats null and empty alike.
    /// </summary>
    public List<Guid> PersonIds { get; set; }

    public List<Guid> RegistrantIds { get; set; }

    public List<int> WqrPersonIds { get; set; }

    public List<int> LabourPowerMemberIds { get; set; }

    public string FirstName { get; set; }

    public string LastName { get; set; }

    public DateOnly? BirthDate { get; set; }

    public string EmailAddress { get; set; }

    public string PrimaryPhoneNumber { get; set; }

    public string UnionRegistrationNumber { get; set; }

    /// <summary>
    /// Validation caps this value at four characters.
    /// </summary>
    [StringLength(4)]
    [Display(Name = "SIN #")]
    public string SocialInsuranceNumberEndsWith { get; set; }

    public bool OnlyReturnUnlinkedPersons { get; set; }

    public bool OnlyReturnQualityControlCouncilPersons { get; set; }

    public override bool IsEmpty
    {
        get
        {
            // For the four strings checked with the extension call, a null value makes the
            // conditional call yield null, and null != false is true, so null counts as unset. A
            // non-null value is judged by the IsNullOrWhiteSpace extension.
            return PersonId == null
                   && PersonIds?.Any() != true
                   && RegistrantIds?.Any() != true
                   && WqrPersonIds?.Any() != true
                   && LabourPowerMemberIds?.Any() != true
                   && string.IsNullOrWhiteSpace(FirstName)
                   && string.IsNullOrWhiteSpace(LastName)
                   && BirthDate == null
                   && EmailAddress?.IsNullOrWhiteSpace() != false
                   && PrimaryPhoneNumber?.IsNullOrWhiteSpace() != false
                   && UnionRegistrationNumber?.IsNullOrWhiteSpace() != false
                   && SocialInsuranceNumberEndsWith?.IsNullOrWhiteSpace() != false
                   && OnlyReturnUnlinkedPersons == false
                   && OnlyReturnQualityControlCouncilPersons == false;
        }
    }

    public override void Reset()
    {
        PersonId = null;
        // ?.Clear empties a list that exists and leaves a null list null.
        PersonIds?.Clear();
        RegistrantIds?.Clear();
        WqrPersonIds?.Clear();
        LabourPowerMemberIds?.Clear();
        FirstName = null;
        LastName = null;
        BirthDate = null;
        EmailAddress = null;
        PrimaryPhoneNumber = null;
        UnionRegistrationNumber = null;
        SocialInsuranceNumberEndsWith = null;
        // IsEmpty does not look at UseContainsStringSearch, but clearing it here also returns the
        // base matching mode to its default.
        UseContainsStringSearch = false;
        OnlyReturnUnlinkedPersons = false;
        OnlyReturnQualityControlCouncilPersons = false;
    }
}
