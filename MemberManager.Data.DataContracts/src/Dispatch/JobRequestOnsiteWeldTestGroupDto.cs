using System.ComponentModel.DataAnnotations;
using MemberManager.Common;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Dispatch
{
    /// <summary>
    /// Represents a 'row' in the user interface. Each group has a number of welders that need tested with certain
    /// experiences.
    /// </summary>
    public class JobRequestOnsiteWeldTestGroupDto : AuditInformationDtoBase
    {
        public JobRequestOnsiteWeldTestGroupDto()
        {
            // Experiences starts empty. These annotations do not require a group to have any
            // experiences.
            Experiences = new List<JobRequestOnsiteWeldTestGroupExperienceDto>();
        }
        
        public Guid JobRequestOnsiteWeldTestGroupId { get; set; }

        /// <summary>
        /// Rejects Guid.Empty, so the group must belong to a weld test.
        /// </summary>
        [GuidRequired]
        public Guid JobRequestWeldTestId { get; set; }

        /// <summary>
        /// The number of welders on this row that require the experiences defined in the row
        /// </summary>
        [Required, Display(Name = "Number of Welders to be Tested"), Range(1, Int32.MaxValue)]
        public int? NumberOfWeldersToBeTested { get; set; }

        public List<JobRequestOnsiteWeldTestGroupExperienceDto> Experiences { get; set; }
    }
}
