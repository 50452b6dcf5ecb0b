/*
 * Ties a stored document to a requisition with notes. Validation requires the nested document and
 * non-empty notes of at most 400 characters.
 */
using MemberManager.Common;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.OEP
{
    public class RequisitionDocumentDto : AuditInformationDtoBase
    {
        public Guid RequisitionDocumentId { get; set; }

        public Guid RequisitionId { get; set; }

        public Guid StoredDocumentId { get; set; }

        /// <summary>
        /// ValidateComplexType lets validators that honour it also check the nested document's own
        /// attributes, beyond the null check.
        /// </summary>
        [Required]
        [ValidateComplexType]
        [Display(Name = "Document")]
        public StoredDocumentDto? StoredDocument { get; set; }

        [StringLength(400)]
        [Display(Name = "Document Notes")]
        [Required(AllowEmptyStrings = false)]
        public string? DocumentNotes { get; set; }
    }
}
