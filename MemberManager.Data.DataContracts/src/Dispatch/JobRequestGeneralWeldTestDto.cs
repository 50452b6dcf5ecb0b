/*
 * Holds the general part of a job request's weld test: the number of welders to test, which must
 * be at least one, and its list of items.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Dispatch
{
    public class JobRequestGeneralWeldTestDto : AuditInformationDtoBase
    {
        public JobRequestGeneralWeldTestDto()
        {
            Items = new List<JobRequestGeneralWeldTestItemDto>();
        }
        
        public Guid JobRequestGeneralWeldTestId { get; set; }

        [GuidRequired]
        public Guid JobRequestWeldTestId { get; set; }

        [Required, Display(Name = "# of Welders"), Range(1, Int32.MaxValue)]
        public int? NumberOfWeldersToBeTested { get; set; }

        public List<JobRequestGeneralWeldTestItemDto> Items { get; set; }
        
        /// <summary>
        /// Checks for null first because the setter can replace the list the constructor created,
        /// and returns false for both a null and an empty list.
        /// </summary>
        public bool HasItems => Items != null && Items.Any();
    }
}
