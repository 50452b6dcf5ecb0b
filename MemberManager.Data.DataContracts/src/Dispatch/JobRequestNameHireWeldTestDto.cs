/*
 * Holds the weld test for a single name hire, tied to it by a required id, and the constructor
 * creates its item list empty so the list starts non-null.
 */
using MemberManager.Common;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Dispatch
{
    public class JobRequestNameHireWeldTestDto : AuditInformationDtoBase
    {
        public JobRequestNameHireWeldTestDto()
        {
            Items = new List<JobRequestNameHireWeldTestItemDto>();
        }
        
        public Guid JobRequestNameHireWeldTestId { get; set; }

        [GuidRequired]
        public Guid JobRequestNameHireId { get; set; }

        public List<JobRequestNameHireWeldTestItemDto> Items { get; set; }
    }
}
