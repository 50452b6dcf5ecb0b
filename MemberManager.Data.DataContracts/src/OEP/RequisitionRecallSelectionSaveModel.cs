/*
 * Saves one person's recall selection against a field or a shop position.
 */
using System.ComponentModel.DataAnnotations;

using MemberManager.Common.Annotations;

#nullable disable

namespace MemberManager.Data.DataContracts.OEP;

public class RequisitionRecallSelectionSaveModel
{
    [Display(Name = "Person ID")]
    [GuidRequired]
    public Guid PersonId { get; set; }

    /// <summary>
    /// Each position id is required when the other is null, so at least one must be given. For
    /// example, both null fails both checks, while both set passes.
    /// </summary>
    [RequiredIf(propertyName: nameof(RequisitionRecallSelectionSaveModel.ShopPositionId), comparisonValue: null, ErrorMessage = "You must specify a field position if no shop position is specified")]
    public int? FieldPositionId { get; set; }

    [RequiredIf(propertyName: nameof(RequisitionRecallSelectionSaveModel.FieldPositionId), comparisonValue: null, ErrorMessage = "You must specify a shop position if no field position is specified")]
    public int? ShopPositionId { get; set; }
}
