/*
 * Carries the editable extended flags and numbers for one person, keyed by PersonId and checked by
 * data annotations before saving. The MEP number and MEP email are only required while IsMepActive
 * is true.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Person;

public class PersonExtendedInfoUpdateDto
{
    [GuidRequired]
    public Guid PersonId { get; set; }

    [StringLength(20)]
    [Display(Name = "Apprentice #")]
    public string ApprenticeNumber { get; set; }

    public bool IsQualityControlPersonnel { get; set; }

    public bool IsInstructor { get; set; }

    public bool IsUnionDuesWaivedForInstructor { get; set; }

    public bool IsMepActive { get; set; }

    /// <summary>
    /// When IsMepActive is false, RequiredIf does not force a value, but the length limit still
    /// applies to any text that is supplied.
    /// </summary>
    [RequiredIf(nameof(IsMepActive), true, ErrorMessage = "MEP # is required when MEP is active")]
    [StringLength(20)]
    public string MepNumber { get; set; }

    [StringLength(256)]
    [RequiredIf(nameof(IsMepActive), true, ErrorMessage = "MEP Email Address is required when MEP is active")]
    public string MepEmailAddress { get; set; }

    public bool IsRsapEnrolled { get; set; }

    public bool IsRsapVoluntary { get; set; }

    public bool IsRsapInCaseManagement { get; set; }

    public bool IsQualifiedJobSteward { get; set; }
}
