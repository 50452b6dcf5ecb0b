/*
 * Attaches one required welder experience type to an onsite weld test group, so a group that needs
 * several experiences holds one of these records for each.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Dispatch
{
    public class JobRequestOnsiteWeldTestGroupExperienceDto : AuditInformationDtoBase
    {
        public Guid JobRequestOnsiteWeldTestGroupExperienceId { get; set; }

        [GuidRequired]
        public Guid JobRequestOnsiteWeldTestGroupId { get; set; }

        [Required, Display(Name = "Welder Experience Type")]
        public int? OnsiteWeldExperienceTypeId { get; set; }
    }
}
