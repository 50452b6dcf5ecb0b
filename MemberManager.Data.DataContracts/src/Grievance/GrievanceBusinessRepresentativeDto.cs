/*
 * Assigns one business representative to one grievance, with a flag marking the primary one.
 */
using System.ComponentModel.DataAnnotations;

using MemberManager.Common.Annotations;
using MemberManager.Data.DataContracts.Shared;

namespace MemberManager.Data.DataContracts.Grievance;

public class GrievanceBusinessRepresentativeDto : AuditInformationDtoBase
{
    public Guid GrievanceBusinessRepresentativeId { get; set; }

    [GuidRequired]
    [Display(Name = "Grievance Id")]
    public Guid GrievanceId { get; set; }

    /// <summary>
    /// Nullable, unlike GrievanceId, yet it carries the same GuidRequired check, so an unset value
    /// can be held here before validation runs.
    /// </summary>
    [GuidRequired]
    [Display(Name = "Business Representative Id")]
    public Guid? BusinessRepresentativeId { get; set; }

    public bool IsPrimary { get; set; }
}
