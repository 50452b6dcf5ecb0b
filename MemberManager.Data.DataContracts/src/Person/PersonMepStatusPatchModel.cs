/*
 * Updates only a person's MEP status. PersonId must be present, and the MEP number and MEP email
 * become required when IsMepActive is true.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Person;

public class PersonMepStatusPatchModel
{
    [Required]
    public Guid? PersonId { get; set; }

    public bool IsMepActive { get; set; }

    /// <summary>
    /// Turning MEP off leaves these fields optional, but the length limits still hold for any value
    /// that is sent.
    /// </summary>
    [RequiredIf(nameof(IsMepActive), true, ErrorMessage = "MEP # is required when MEP is active")]
    [StringLength(20)]
    public string MepNumber { get; set; }

    [StringLength(256)]
    [RequiredIf(nameof(IsMepActive), true, ErrorMessage = "MEP Email Address is required when MEP is active")]
    public string MepEmailAddress { get; set; }
}
