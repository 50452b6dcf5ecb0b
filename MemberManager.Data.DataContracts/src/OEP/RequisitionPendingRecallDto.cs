/*
 * Records a person pending recall to a requisition. IsShopPosition chooses which position type id
 * is required.
 */
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.OEP
{
    public class RequisitionPendingRecallDto : AuditInformationDtoBase
    {
        public Guid RequisitionPendingRecallId { get; set; }

        [Required]
        [Display(Name = "Requisition ID")]
        public Guid? RequisitionId { get; set; }

        /// <summary>
        /// The two RequiredIf rules make exactly one id mandatory: IsShopPosition false requires
        /// FieldPositionTypeId, and true requires ShopPositionTypeId.
        /// </summary>
        [RequiredIf(nameof(IsShopPosition), false, ErrorMessage = "Field Position Type is required")]
        public int? FieldPositionTypeId { get; set; }

        [RequiredIf(nameof(IsShopPosition), true, ErrorMessage = "Shop Position Type is required")]
        public int? ShopPositionTypeId { get; set; }

        [GuidRequired]
        public Guid PersonId { get; set; }

        public bool? IsTestingRequired { get; set; }

        [StringLength(400)]
        public string? Comments { get; set; }

        /// <summary>
        /// Plain bool, so it defaults to false and a new instance demands a field position type
        /// until this is set.
        /// </summary>
        public bool IsShopPosition { get; set; }

        public bool IsNameHire { get; set; }
    }
}
