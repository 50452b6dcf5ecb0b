/*
 * Holds the weld test items for one name hire. Items start as an empty list.
 */
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.OEP
{
    public class RequisitionNameHireWeldTestDto : AuditInformationDtoBase
    {
        /// <summary>
        /// Starting with an empty list lets callers add items at once, but the public setter can
        /// still replace it with null.
        /// </summary>
        public RequisitionNameHireWeldTestDto()
        {
            Items = new List<RequisitionNameHireWeldTestItemDto>();
        }

        public Guid RequisitionNameHireWeldTestId { get; set; }

        [GuidRequired]
        public Guid RequisitionNameHireId { get; set; }

        public List<RequisitionNameHireWeldTestItemDto> Items { get; set; }
    }
}
