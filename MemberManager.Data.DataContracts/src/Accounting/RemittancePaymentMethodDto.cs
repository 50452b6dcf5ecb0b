/*
 * One payment applied against a remittance, with its method, amount, and an optional reference
 * number and direct deposit date.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;
namespace MemberManager.Data.DataContracts.Accounting;
public class RemittancePaymentMethodDto : AuditInformationDtoBase
{
    public Guid RemittancePaymentMethodId { get; set; }
    [GuidRequired]
    public Guid RemittanceId { get; set; }
    [Required]
    [Display(Name = "Payment Method Type")]
    public int? PaymentMethodTypeId { get; set; }
    /// <summary>
    /// Amount must be present and between 0.01 and 2,000,000,000 inclusive.
    /// </summary>
    [Required]
    [Range(0.01, 2_000_000_000)]
    public decimal? Amount { get; set; }
    [Display(Name = "Reference #")]
    [StringLength(100)]
    public string? ReferenceNumber { get; set; }
    [Display(Name = "Direct Deposit Date")]
    public DateOnly? DirectDepositDate { get; set; }
}
