using System.ComponentModel.DataAnnotations;
using MemberManager.Common;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Person;

/// <summary>
/// Data Transfer Object for a person's course records.
/// </summary>
public class PersonCourseDto
{
    /// <summary>
    /// Gets or sets the identifier for the record.
    /// </summary>
    public Guid PersonCourseId { get; set; }

    /// <summary>
    /// Gets or sets the identifier for the person this course record is for.
    /// </summary>
    public Guid PersonId { get; set; }

    /// <summary>
    /// Gets or sets the course identifier this record is for.
    /// </summary>
    [Required]
    [Display(Name = "Course")]
    public int? CourseId { get; set; }

    /// <summary>
    /// Gets or sets the identifier for the company / provider if it's an existing one in the database.
    /// </summary>
    [Display(Name = "Course Provider")]
    public Guid? CourseProviderCompanyId { get; set; }

    /// <summary>
    /// Gets or sets whether the person selected another company / provider who isn't in the list of approved course providers.
    /// </summary>
    public bool IsOtherCourseProvider { get; set; }

    /// <summary>
    /// Gets or sets the name of the company / provider when it's another provider who isn't an existing record.
    /// </summary>
    [RequiredIf(nameof(IsOtherCourseProvider), true)]
    [Display(Name = "Other Course Provider")]
    [StringLength(200)]
    public string? OtherCourseProviderCompanyName { get; set; }

    /// <summary>
    /// Gets or sets the date the ticket was issued or the started date.
    /// </summary>
    [Required]
    [Display(Name = "Ticket Issued / Started Date")]
    public DateTimeOffset? TicketIssuedDate { get; set; }

    /// <summary>
    /// Gets or sets the expiry date of the ticket or completed date.
    /// </summary>
    [Display(Name = "Ticket Expiry / Completed Date")]
    public DateTimeOffset? TicketExpiryDate { get; set; }

    /// <summary>
    /// Gets or sets the ticket number.
    /// </summary>
    [StringLength(35)]
    [Display(Name = "Ticket #")]
    public string? TicketNumber { get; set; }

    /// <summary>
    /// Gets or sets the document identifier if a certificate / card is attached to this record.
    /// </summary>
    public Guid? StoredDocumentId { get; set; }

    /// <summary>
    /// Gets or sets the stored document for the attached certificate / card, if populated.
    /// </summary>
    [ValidateComplexType]
    public StoredDocumentDto? StoredDocument { get; set; }

    /// <summary>
    /// Gets or sets the date the reimbursement was paid.
    /// </summary>
    public DateOnly? ReimbursementDate { get; set; }

    /// <summary>
    /// Gets or sets a description of the person who recorded the reimbursement.
    /// </summary>
    [StringLength(200)]
    public string? ReimbursedBy { get; set; }

    /// <summary>
    /// Gets or sets the payment method type identifier.
    /// </summary>
    [RequiredIfOtherPropertyHasValue(nameof(ReimbursementDate), ErrorMessage = "Please select a payment method type")]
    public int? ReimbursementPaymentMethodTypeId { get; set; }

    /// <summary>
    /// Gets or sets the reference number, i.e. a cheque or reference number.
    /// </summary>
    [StringLength(100)]
    public string? ReferenceNumber { get; set; }

    /// <summary>
    /// Gets or sets the reimbursement amount.
    /// </summary>
    [Display(Name = "Reimbursement Amount")]
    [Range(0d, double.MaxValue)]
    [RequiredIfOtherPropertyHasValue(nameof(ReimbursementDate), ErrorMessage = "Please provide an amount")]
    public decimal? ReimbursementAmount { get; set; }

    /// <summary>
    /// Gets whether the person course record has a document attached.
    /// </summary>
    public bool HasAttachedDocument { get { return this.StoredDocument is not null; } }
    
    /// <summary>
    /// Gets whether the person course record has a reimbursement set.
    /// </summary>
    public bool HasReimbursement { get { return this.ReimbursementDate.HasValue; } }
}
