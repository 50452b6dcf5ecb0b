/*
 * A weld test item that belongs to a name hire weld test, whose overrides expose its own id and
 * its parent test's id through the shared base members.
 */
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Dispatch
{
    public class JobRequestNameHireWeldTestItemDto : WeldTestItemDtoBase
    {
        public Guid JobRequestNameHireWeldTestItemId { get; set; }
        
        [GuidRequired]
        public Guid JobRequestNameHireWeldTestId { get; set; }

        public override Guid ItemId => JobRequestNameHireWeldTestItemId;
        public override Guid ParentItemId => JobRequestNameHireWeldTestId;
    }
}
