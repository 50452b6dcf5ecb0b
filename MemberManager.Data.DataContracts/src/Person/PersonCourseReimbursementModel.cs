using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Person;

/// <summary>
/// Data Transfer Object for a person's course reimbursement payment (or to update an existing one or edit the details.)
/// </summary>
public class PersonCourseReimbursementModel
{
    /// <summary>
    /// Gets or sets the identifier for the person this course record is for.
    /// </summary>
    [GuidRequired]
    public Guid PersonId { get; set; }

    /// <summary>
    /// Gets or sets the identifier for the record.
    /// </summary>
    [GuidRequired]
    public Guid PersonCourseId { get; set; }

    /// <summary>
    /// Gets or sets the date the reimbursement was paid.
    /// </summary>
    [Required]
    [Display(Name = "Reimbursement Date")]
    public DateOnly? ReimbursementDate { get; set; }

    /// <summary>
    /// Gets or sets a description of the person who recorded the reimbursement.
    /// </summary>
    [StringLength(200)]
    public string? ReimbursedBy { get; set; }

    /// <summary>
    /// Gets or sets the payment method type identifier.
    /// </summary>
    [Required]
    [Display(Name = "Payment Method")]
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
    [Required]
    public decimal? ReimbursementAmount { get; set; }
}
