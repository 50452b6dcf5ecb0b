/*
 * Input for merging one worksite into another. Both ids are required and must differ, and the
 * details of the kept worksite are validated field by field.
 */
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Shared;

public class WorksiteMergeModel
{
    [Required]
    [Display(Name = "Worksite to Retire")]
    public int? RetireWorksiteId { get; set; }

    [Required]
    [Display(Name = "Worksite to Keep")]
    [NotEqual("RetireWorksiteId",
        ErrorMessage = "The Worksite to Keep must be different from the Worksite to Retire")]
    public int? KeepWorksiteId { get; set; }

    [Required]
    [ValidateComplexType]
    [Display(Name = "Worksite Details to Keep")]
    public WorksiteDto WorksiteDetailsToKeep { get; set; }
}
