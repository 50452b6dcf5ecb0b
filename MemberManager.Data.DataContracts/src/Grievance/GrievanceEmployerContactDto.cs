/*
 * Stored link between a grievance and a company contact, carrying the contact's details and a
 * primary flag.
 */
using System.ComponentModel.DataAnnotations;

using MemberManager.Data.DataContracts.Company;

namespace MemberManager.Data.DataContracts.Grievance;

public class GrievanceEmployerContactDto
{
    public Guid GrievanceEmployerContactId { get; set; }

    /// <summary>
    /// Both ids are nullable with Required, so null fails validation, but an empty Guid value still
    /// passes Required.
    /// </summary>
    [Required]
    public Guid? GrievanceId { get; set; }

    [Required]
    public Guid? CompanyContactId { get; set; }

    public CompanyContactDto CompanyContact { get; set; }

    public bool IsPrimary { get; set; }
}
