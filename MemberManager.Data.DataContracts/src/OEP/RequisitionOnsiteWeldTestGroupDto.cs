/*
 * A group of welders to be tested on site under a requisition weld test. The group carries the
 * welder count and its experience rows.
 */
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.OEP
{
    public class RequisitionOnsiteWeldTestGroupDto : AuditInformationDtoBase
    {
        public RequisitionOnsiteWeldTestGroupDto()
        {
            Experiences = new List<RequisitionOnsiteWeldTestGroupExperienceDto>();
        }

        public Guid RequisitionOnsiteWeldTestGroupId { get; set; }

        [GuidRequired]
        public Guid RequisitionWeldTestId { get; set; }

        /// <summary>
        /// Non-nullable with Range starting at 1, so the default 0 fails validation and an
        /// untouched count is rejected without needing Required.
        /// </summary>
        [Range(1, int.MaxValue)]
        public int NumberOfWeldersToBeTested { get; set; }

        public List<RequisitionOnsiteWeldTestGroupExperienceDto> Experiences { get; set; }
    }
}
