/*
 * One position line on a requisition: how many people are needed, whether it is a shop or a field
 * position, and any name hires attached.
 */
using System.ComponentModel.DataAnnotations;

using MemberManager.Common.Annotations;

#nullable disable

namespace MemberManager.Data.DataContracts.OEP;

public class RequisitionPositionDto : AuditInformationDtoBase
{
    /// <summary>
    /// Starts NameHires as an empty list, so a new instance can be added to without a null check.
    /// </summary>
    public RequisitionPositionDto()
    {
        this.NameHires = new List<RequisitionNameHireDto>();
    }

    public Guid? RequisitionPositionId { get; set; }

    [Required]
    [Display(Name = "Job Request #")]
    public Guid? RequisitionId { get; set; }

    /// <summary>
    /// IsShopPosition chooses which type id is required: false requires FieldPositionTypeId, true
    /// requires ShopPositionTypeId, and the other may stay null.
    /// </summary>
    [RequiredIf(propertyName: nameof(IsShopPosition), comparisonValue: false, ErrorMessage = "Field Position Type is required")]
    public int? FieldPositionTypeId { get; set; }

    [RequiredIf(propertyName: nameof(IsShopPosition), comparisonValue: true, ErrorMessage = "Shop Position Type is required")]
    public int? ShopPositionTypeId { get; set; }

    /// <summary>
    /// Required rejects null, and Range admits 1 to 9999, so 0 fails.
    /// </summary>
    [Required]
    [Range(1, 9999)]
    [Display(Name = "# Required")]
    public int? NumberRequired { get; set; }

    public bool IsShopPosition { get; set; }

    public List<RequisitionNameHireDto> NameHires { get; set; }
}
