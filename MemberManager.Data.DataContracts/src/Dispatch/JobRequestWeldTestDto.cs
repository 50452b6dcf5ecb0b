/*
 * Holds the weld-testing terms attached to a job request. The constructor builds a billing address
 * so nested validation has an object to check. The computed IsOtherAcceptedWeldTicketTypeRequired
 * flag drives a conditional rule: the free-text ticket type is required only when the test is not
 * onsite and no accepted ticket type is chosen.
 */
using MemberManager.Common;
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Dispatch;

public class JobRequestWeldTestDto : AuditInformationDtoBase
{
  public JobRequestWeldTestDto()
  {
    BillingAddress = new AddressDto();
  }

  /// <summary>
  /// For example, an offsite test with AcceptedWeldTicketTypeId null gives true. An onsite test
  /// gives false whatever the ticket type.
  /// </summary>
  public bool IsOtherAcceptedWeldTicketTypeRequired => !IsOnsiteTest && AcceptedWeldTicketTypeId == null;

  public Guid JobRequestWeldTestId { get; set; }
  [GuidRequired]
  public Guid JobRequestId { get; set; }

  public bool IsOnsiteTest { get; set; }

  public Guid? QualityControlCompanyContactId { get; set; }
  [ValidateComplexType]
  public AddressDto BillingAddress { get; set; }
  [Display(Name = "Billing Email")]
  [StringLength(256)]
  public string? BillingEmailAddress { get; set; }
  [Display(Name = "PO #")]
  [StringLength(50)]
  public string? PurchaseOrderNumber { get; set; }

  public int? AcceptedWeldTicketTypeId { get; set; }
  [StringLength(100)]
  [RequiredIf("IsOtherAcceptedWeldTicketTypeRequired", true, ErrorMessage = "Other Accepted Ticket Type is required")]
  public string? OtherAcceptedWeldTicketType { get; set; }

  public bool IsEmployerWitnessTestingRequired { get; set; }

  public bool IsAcceptingQualificationsCompletedForPreviousEmployers { get; set; }
  [StringLength(1000)]
  public string? Comments { get; set; }
}
