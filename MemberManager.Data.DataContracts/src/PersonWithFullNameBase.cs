/*
 * Holds the required first and last name and an optional middle name, and joins them into
 * FullName. A blank middle name is skipped, and the result is not trimmed.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts;

public abstract class PersonWithFullNameBase
{

    [Required(AllowEmptyStrings = false), StringLength(40), Display(Name = "First Name")]
    public string? FirstName { get; set; }

    [StringLength(100), Display(Name = "Middle Name")]
    public string? MiddleName { get; set; }

    [Required(AllowEmptyStrings = false), StringLength(40), Display(Name = "Last Name")]
    public string? LastName { get; set; }

    public virtual string FullName =>
        string.IsNullOrWhiteSpace(MiddleName)
            ? FirstName + " " + LastName
            : $"{FirstName} {MiddleName} {LastName}";
}
