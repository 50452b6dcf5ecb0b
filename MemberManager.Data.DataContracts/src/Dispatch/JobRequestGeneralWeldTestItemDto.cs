/*
 * A weld test item that belongs to a general weld test, whose overrides expose its own id and its
 * parent test's id through the shared base members.
 */
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Dispatch
{
    public class JobRequestGeneralWeldTestItemDto : WeldTestItemDtoBase
    {
        public Guid JobRequestGeneralWeldTestItemId { get; set; }
        [GuidRequired]
        public Guid JobRequestGeneralWeldTestId { get; set; }

        public override Guid ItemId => JobRequestGeneralWeldTestItemId;
        public override Guid ParentItemId => JobRequestGeneralWeldTestId;
    }
}
