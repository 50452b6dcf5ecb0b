/*
 * Wraps a job request for update, together with an optional request-date change and its
 * justification.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Dispatch
{
    public class JobRequestUpdateDto
    {
        [Required]
        public JobRequestDto JobRequest { get; set; }

        public JobRequestSensitiveChangeDto? SensitiveChange { get; set; }
    }
}
