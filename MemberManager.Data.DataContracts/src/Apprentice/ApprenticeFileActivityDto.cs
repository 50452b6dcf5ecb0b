/*
 * Records one dated activity on an apprentice file, with optional comments of up to 1000
 * characters.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Apprentice;

public class ApprenticeFileActivityDto
{
    public Guid ApprenticeFileActivityId { get; set; }
    public Guid ApprenticeFileId { get; set; }

    /// <summary>
    /// Because the type is nullable, an unselected activity type stays null and fails Required
    /// instead of passing as 0.
    /// </summary>
    [Required]
    [Display(Name = "Activity Type")]
    public int? ApprenticeActivityTypeId { get; set; }

    [Required]
    [Display(Name = "Activity Date")]
    public DateOnly? ActivityDate { get; set; }

    [StringLength(1000)]
    public string ActivityComments { get; set; }
}
