/*
 * One experience type attached to an onsite weld test group. The type is required.
 */
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.OEP
{
    public class RequisitionOnsiteWeldTestGroupExperienceDto : AuditInformationDtoBase
    {
        public Guid RequisitionOnsiteWeldTestGroupExperienceId { get; set; }

        [GuidRequired]
        public Guid RequisitionOnsiteWeldTestGroupId { get; set; }

        /// <summary>
        /// Nullable so Required can reject an unselected type instead of accepting 0.
        /// </summary>
        [Required]
        [Display(Name = "Experience Type")]
        public int? OnsiteWeldExperienceTypeId { get; set; }
    }
}
