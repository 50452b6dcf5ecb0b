/*
 * Identifies a staff worker by directory object id, email and full name, and validation requires
 * all three to be non-empty and within their length limits.
 */
using MemberManager.Common;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Common
{
    public class StaffWorkerDto
    {
        [StringLength(50)]
        [Required(AllowEmptyStrings = false)]
        public string StaffWorkerAzureDirectoryObjectId { get; set; }

        [StringLength(256)]
        [Required(AllowEmptyStrings = false)]
        public string StaffWorkerUserEmail { get; set; }

        [StringLength(400)]
        [Required(AllowEmptyStrings = false)]
        public string StaffWorkerFullName { get; set; }
        
    }
}
