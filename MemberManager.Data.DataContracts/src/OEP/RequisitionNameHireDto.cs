/*
 * Names a person to hire into a requisition position. Validation requires the position and both
 * name parts, and the person id is optional. HasName and FullName derive display values from the
 * name fields.
 */
using MemberManager.Common;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.OEP
{
    public class RequisitionNameHireDto : AuditInformationDtoBase
    {
        public Guid RequisitionNameHireId { get; set; }

        [Required]
        [Display(Name = "Position")]
        public Guid? RequisitionPositionId { get; set; }

        public Guid? PersonId { get; set; }

        [Display(Name = "First Name")]
        [StringLength(400)]
        [Required(AllowEmptyStrings = false)]
        public string? FirstName { get; set; }

        [Display(Name = "Last Name")]
        [StringLength(400)]
        [Required(AllowEmptyStrings = false)]
        public string? LastName { get; set; }

        public bool IsTestingRequired { get; set; }

        [StringLength(400)]
        public string? Comments { get; set; }

        public bool IsGateHire { get; set; }

        /// <summary>
        /// True if either name part has a non-whitespace character: FirstName " " with LastName
        /// null gives false, and LastName "Li" alone gives true.
        /// </summary>
        public bool HasName => !string.IsNullOrWhiteSpace(FirstName) || !string.IsNullOrWhiteSpace(LastName);

        /// <summary>
        /// Same join-and-trim as elsewhere: a null first name with "Li" yields "Li", not " Li".
        /// </summary>
        public string FullName => $"{FirstName} {LastName}".Trim();
    }
}
