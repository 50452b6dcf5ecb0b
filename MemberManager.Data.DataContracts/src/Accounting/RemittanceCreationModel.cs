/*
 * Request to start a remittance for a company, labour agreement and pay period. All three are
 * nullable so the validation attributes can report any that is missing.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;
namespace MemberManager.Data.DataContracts.Accounting;
public class RemittanceCreationModel
{
    [GuidRequired]
    [Display(Name = "Company")]
    public Guid? CompanyId { get; set; }
    [Required]
    [Display(Name = "Labour Agreement")]
    public int? LabourAgreementId { get; set; }
    [Required]
    [Display(Name = "Pay Period")]
    public DateOnly? PayPeriod { get; set; }
}
