/*
 * Request to reimburse a person. It names the method, an optional reference, a direct deposit date
 * and notes, and one or more charge lines to refund.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;
namespace MemberManager.Data.DataContracts.Accounting;
public class PersonReimbursementCreationModel
{
    [GuidRequired]
    public Guid PersonId { get; set; }
    [Required]
    [Display(Name = "Reimbursement Method")]
    public int? PaymentMethodTypeId { get; set; }
    [StringLength(100)]
    public string? ReferenceNumber { get; set; }
    public DateOnly? DirectDepositDate { get; set; }
    [StringLength(400)]
    public string? Notes { get; set; }
    /// <summary>
    /// The list starts empty, so validation fails unless at least one detail is added.
    /// </summary>
    [MinLength(1, ErrorMessage = "At least one charge from the original payment must be selected to reimburse")]
    public List<ReimbursementDetailCreationModel> Details { get; set; } = [];
}
public class ReimbursementDetailCreationModel
{
    [GuidRequired]
    public Guid ChargeId { get; set; }
    /// <summary>
    /// Each line must reimburse at least one unit.
    /// </summary>
    [Range(1, Int32.MaxValue)]
    public int Quantity { get; set; }
}
