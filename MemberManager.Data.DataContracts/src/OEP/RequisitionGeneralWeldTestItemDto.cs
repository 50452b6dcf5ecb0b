/*
 * One general weld test item. It maps the base class's generic ids onto this type's own keys.
 */
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.OEP
{
    public class RequisitionGeneralWeldTestItemDto : WeldTestItemDtoBase, IWeldTestItemDto
    {
        public Guid RequisitionGeneralWeldTestItemId { get; set; }

        [GuidRequired]
        public Guid RequisitionGeneralWeldTestId { get; set; }

        /// <summary>
        /// Callers that work through WeldTestItemDtoBase or IWeldTestItemDto read this row's key
        /// and its parent test's key via these overrides.
        /// </summary>
        public override Guid ItemId => RequisitionGeneralWeldTestItemId;

        public override Guid ParentItemId => RequisitionGeneralWeldTestId;
    }
}
