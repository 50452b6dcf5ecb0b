/*
 * A note on a grievance, with audit data from the base, optionally tied to a business
 * representative.
 */
using System.ComponentModel.DataAnnotations;

using MemberManager.Common.Annotations;
using MemberManager.Data.DataContracts.Shared;

namespace MemberManager.Data.DataContracts.Grievance;

public class GrievanceNoteDto : AuditInformationDtoBase
{
    public Guid GrievanceNoteId { get; set; }

    [Required]
    public Guid? GrievanceId { get; set; }

    [StringLength(4000)]
    [Required(AllowEmptyStrings = false)]
    public string Note { get; set; }

    public bool IsBusinessRepresentativeNote { get; set; }

    /// <summary>
    /// Required only when IsBusinessRepresentativeNote is true; an ordinary note may leave it null.
    /// </summary>
    [RequiredIf(nameof(IsBusinessRepresentativeNote), true)]
    [Display(Name = "Business Representative")]
    public Guid? BusinessRepresentativeId { get; set; }

    /// <summary>
    /// This object is not required on create or update.
    /// </summary>
    public BusinessRepresentativeDto BusinessRepresentative { get; set; }
}
