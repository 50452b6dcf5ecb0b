/*
 * Groups the general weld test items for a requisition weld test with a welder count. Items start
 * as an empty list.
 */
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.OEP
{
    public class RequisitionGeneralWeldTestDto : AuditInformationDtoBase
    {
        public RequisitionGeneralWeldTestDto()
        {
            Items = new List<RequisitionGeneralWeldTestItemDto>();
        }

        public Guid RequisitionGeneralWeldTestId { get; set; }

        [GuidRequired]
        public Guid RequisitionWeldTestId { get; set; }

        /// <summary>
        /// Required rejects null, and Range rejects zero or negatives: null fails the first check,
        /// 0 fails the second.
        /// </summary>
        [Required]
        [Range(1, int.MaxValue)]
        [Display(Name = "# of Welders")]
        public int? NumberOfWeldersToBeTested { get; set; }
        
        public List<RequisitionGeneralWeldTestItemDto> Items { get; set; }

        /// <summary>
        /// Null-safe check: false when Items is null or empty, true once it holds at least one
        /// entry.
        /// </summary>
        public bool HasItems => Items != null && Items.Any();
    }
}
