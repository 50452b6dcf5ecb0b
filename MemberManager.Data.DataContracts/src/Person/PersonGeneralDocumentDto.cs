/*
 * Links a stored document to a person, along with a document type, optional notes and the audit
 * fields from the base class.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Person;

public class PersonGeneralDocumentDto : AuditInformationDtoBase
{
    public Guid PersonGeneralDocumentId { get; set; }

    public Guid PersonId { get; set; }
    public Guid StoredDocumentId { get; set; }

    /// <summary>
    /// The type ID is nullable, so a form with no type selected fails with this message and does
    /// not quietly save type 0.
    /// </summary>
    [Required(ErrorMessage = "Please specify a document type")]
    public int? PersonGeneralDocumentTypeId { get; set; }

    [StringLength(400)]
    [Display(Name = "Notes")]
    public string DocumentNotes { get; set; }

    /// <summary>
    /// The nested document's own attributes are checked through ValidateComplexType, as well as the
    /// check that it is present.
    /// </summary>
    [Required]
    [ValidateComplexType]
    public StoredDocumentDto Document { get; set; }
}
