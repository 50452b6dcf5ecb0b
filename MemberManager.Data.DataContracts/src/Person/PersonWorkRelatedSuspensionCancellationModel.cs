/*
 * Input for cancelling a work-related suspension: the suspension id and a required, non-empty
 * reason of at most 250 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person
{
    public class PersonWorkRelatedSuspensionCancellationModel
    {
        [Required]
        public Guid? PersonWorkRelatedSuspensionId { get; set; }

        [Required(AllowEmptyStrings = false)]
        [Display(Name = "Cancellation Reason")]
        [StringLength(250)]
        public string? CancellationReason { get; set; }
    }
}
