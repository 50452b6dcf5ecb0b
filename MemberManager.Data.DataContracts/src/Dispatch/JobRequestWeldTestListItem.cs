/*
 * Flattens a job request's weld-test terms for list display. It joins in the request number,
 * company, worksite, quality-control contact details and the accepted ticket type name. It also
 * carries two counts of people to be tested and flags when they disagree.
 */
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Dispatch;

public class JobRequestWeldTestListItem : AuditInformationDtoBase
{
  public Guid JobRequestWeldTestId { get; set; }

  public Guid? RequisitionId { get; set; }
  public Guid JobRequestId { get; set; }
  public int? JobRequestNumber { get; set; }
  public Guid? CompanyId { get; set; }
  public string? CompanyName { get; set; }
  public int? WorksiteId { get; set; }
  public string? WorksiteName { get; set; }

  public bool IsOnsiteTest { get; set; }
  public int? TotalNumberThatShouldBeTested { get; set; }
  public int? EmployerReportedTotalNumberToBeTested { get; set; }

  public Guid? QualityControlCompanyContactId { get; set; }
  public string? QualityControlContactName { get; set; }
  public PhoneNumberWithExtensionDto? QualityControlContactPhoneNumber { get; set; }
  public string? QualityControlEmailAddress { get; set; }
  public AddressDto? BillingAddress { get; set; }
  public string? BillingEmailAddress { get; set; }
  public string? PurchaseOrderNumber { get; set; }

  public int? AcceptedWeldTicketTypeId { get; set; }
  public string? AcceptedWeldTicketType { get; set; }
  public string? OtherAcceptedWeldTicketType { get; set; }
  public bool IsEmployerWitnessTestingRequired { get; set; }
  public bool IsAcceptingQualificationsCompletedForPreviousEmployers { get; set; }
  public string? Comments { get; set; }

  /// <summary>
  /// Uses lifted equality on nullable ints: 5 and 5 gives false, 5 and 4 gives true, 5 and null
  /// gives true, and null and null gives false.
  /// </summary>
  public bool IsTotalNumberToBeTestedMismatched => TotalNumberThatShouldBeTested != EmployerReportedTotalNumberToBeTested;
}
