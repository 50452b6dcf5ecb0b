/*
 * Flattened row for weld test lists. It joins a requisition's weld test settings with its job
 * request number, company and worksite names, quality control contact details and ticket type
 * text, plus audit fields from the base.
 */
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.OEP;

public class RequisitionWeldTestListItem : AuditInformationDtoBase
{
    public Guid RequisitionWeldTestId { get; set; }
    public Guid RequisitionId { get; set; }

    public Guid? JobRequestId { get; set; }
    public int? JobRequestNumber { get; set; }

    public Guid? CompanyId { get; set; }
    public string? CompanyName { get; set; }

    public int? WorksiteId { get; set; }
    public string? WorksiteName { get; set; }

    public bool IsOnsiteTest { get; set; }

    /// <summary>
    /// The two counts are kept side by side so the row can flag when they differ.
    /// </summary>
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
    public bool? IsEmployerWitnessTestingRequired { get; set; }
    public bool? IsAcceptingQualificationsCompletedForPreviousEmployers { get; set; }

    public string? Comments { get; set; }

    /// <summary>
    /// Uses lifted comparison on nullable ints: null against null counts as equal, null against 5
    /// as mismatched, and 4 against 5 as mismatched.
    /// </summary>
    public bool IsTotalNumberToBeTestedMismatched => this.TotalNumberThatShouldBeTested != this.EmployerReportedTotalNumberToBeTested;
}
