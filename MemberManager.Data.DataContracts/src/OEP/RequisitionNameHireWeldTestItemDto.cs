/*
 * One name-hire weld test item. It maps the base class's generic ids onto this type's own keys.
 */
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.OEP
{
    public class RequisitionNameHireWeldTestItemDto : WeldTestItemDtoBase, IWeldTestItemDto
    {
        public Guid RequisitionNameHireWeldTestItemId { get; set; }

        [GuidRequired]
        public Guid RequisitionNameHireWeldTestId { get; set; }

        /// <summary>
        /// Base-class or interface code sees this row's key and its name-hire weld test key through
        /// these overrides.
        /// </summary>
        public override Guid ItemId => RequisitionNameHireWeldTestItemId;

        public override Guid ParentItemId => RequisitionNameHireWeldTestId;
    }
}
