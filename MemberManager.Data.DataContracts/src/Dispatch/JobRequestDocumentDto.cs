/*
 * Links a job request to a stored document by their ids, and carries the document itself and notes
 * on it.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Dispatch
{
    public class JobRequestDocumentDto : AuditInformationDtoBase
    {
        public Guid JobRequestDocumentId { get; set; }
        public Guid JobRequestId { get; set; }
        public Guid StoredDocumentId { get; set; }
        
        /// <summary>
        /// Required checks only that the document is present, while ValidateComplexType also checks
        /// the document's own annotated members.
        /// </summary>
        [Required, ValidateComplexType, Display(Name = "Document")]
        public StoredDocumentDto StoredDocument { get; set; }
        
        [StringLength(400), Display(Name = "Document Notes"), Required(AllowEmptyStrings = false)]
        public string DocumentNotes { get; set; }

        public bool ShouldAddToEmail { get; set; }
    }
}
