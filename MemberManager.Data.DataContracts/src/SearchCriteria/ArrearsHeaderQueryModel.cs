/*
 * Carries optional date-range and scope filters for arrears list headers. IsEmpty is true only
 * when all three are unset, and Reset restores that state. Clone gives an independent copy.
 */
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.SearchCriteria;

public class ArrearsHeaderQueryModel : QueryModelBase
{
    [Display(Name = "Start Date")]
    public DateTimeOffset? ListGenerationStartDate { get; set; }

    [Display(Name = "End Date")]
    [DateTimeLaterThanOtherDateTime("ListGenerationStartDate")]
    public DateTimeOffset? ListGenerationEndDate { get; set; }

    public bool? IsQualityControlPersonnelScoped { get; set; }

    public override bool IsEmpty => !IsQualityControlPersonnelScoped.HasValue &&
                                    !ListGenerationStartDate.HasValue &&
                                    !ListGenerationEndDate.HasValue;

    public override void Reset()
    {
        IsQualityControlPersonnelScoped = null;
        ListGenerationStartDate = null;
        ListGenerationEndDate = null;
    }

    /// <summary>
    /// MemberwiseClone gives an independent copy here because every property is a nullable value
    /// type.
    /// </summary>
    public ArrearsHeaderQueryModel Clone() => (ArrearsHeaderQueryModel)MemberwiseClone();
}
