/*
 * Input for attaching one company contact to a grievance, optionally as its primary employer
 * contact.
 */
using System.ComponentModel.DataAnnotations;

using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Grievance;

public class GrievanceEmployerContactCreationModel
{
    [GuidRequired]
    [Display(Name = "Grievance ID")]
    public Guid GrievanceId { get; set; }

    /// <summary>
    /// Nullable so nothing is preselected; GrievanceId, by contrast, is a plain Guid.
    /// </summary>
    [GuidRequired]
    [Display(Name = "Employer Contact")]
    public Guid? CompanyContactId { get; set; }

    public bool IsPrimary { get; set; }
}
