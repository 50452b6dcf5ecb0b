/*
 * Abstract base for one weld test item, with audit fields. Subclasses supply ItemId and
 * ParentItemId. Test type, progression, position and thickness are nullable ids so Required can
 * reject a missing choice. Backing is optional and comments are capped at 1000 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts;

public abstract class WeldTestItemDtoBase : AuditInformationDtoBase, IWeldTestItemDto
{
    public abstract Guid ItemId { get; }
    public abstract Guid ParentItemId { get; }

    [Required, Display(Name = "Type of Test")]
    public int? WeldTestTypeId { get; set; }

    [Required, Display(Name = "Progression")]
    public int? WeldProgressionTypeId { get; set; }

    [Required, Display(Name = "Position")]
    public int? WeldPositionTypeId { get; set; }

    [Required, Display(Name = "Pipe/Plate Thickness")]
    public int? WeldThicknessTypeId { get; set; }

    [Display(Name = "Backing")]
    public int? WeldBackingTypeId { get; set; }

    [StringLength(1000)]
    public string? Comments { get; set; }
}
