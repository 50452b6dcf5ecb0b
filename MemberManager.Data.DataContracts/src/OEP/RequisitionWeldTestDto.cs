/*
 * Weld test arrangements for a requisition: whether the test is onsite, the quality control
 * contact, billing details, the accepted ticket type and employer preferences.
 */
using System.ComponentModel.DataAnnotations;

using MemberManager.Common;
using MemberManager.Common.Annotations;

#nullable disable

namespace MemberManager.Data.DataContracts.OEP;

public class RequisitionWeldTestDto : AuditInformationDtoBase
{
    /// <summary>
    /// BillingAddress starts as an empty AddressDto, so it is not null on a new instance.
    /// </summary>
    public RequisitionWeldTestDto()
    {
        this.BillingAddress = new AddressDto();
    }

    public Guid RequisitionWeldTestId { get; set; }

    [GuidRequired]
    public Guid RequisitionId { get; set; }

    public bool IsOnsiteTest { get; set; }

    public Guid? QualityControlCompanyContactId { get; set; }

    public AddressDto BillingAddress { get; set; }

    [StringLength(256)]
    [Display(Name = "Billing Email")]
    public string BillingEmailAddress { get; set; }

    [StringLength(50)]
    [Display(Name = "PO #")]
    public string PurchaseOrderNumber { get; set; }

    public int? AcceptedWeldTicketTypeId { get; set; }

    [StringLength(100)]
    public string OtherAcceptedWeldTicketType { get; set; }

    public bool? IsEmployerWitnessTestingRequired { get; set; }

    public bool? IsAcceptingQualificationsCompletedForPreviousEmployers { get; set; }

    [StringLength(1000)]
    public string Comments { get; set; }

    /// <summary>
    /// True only for an off-site test with no accepted ticket type or the value -1. For example,
    /// IsOnsiteTest false with id -1 gives true, id 3 gives false, and any onsite test gives false.
    /// </summary>
    public bool IsOtherAcceptedWeldTicketTypeRequired =>
        !this.IsOnsiteTest
        && (!this.AcceptedWeldTicketTypeId.HasValue || this.AcceptedWeldTicketTypeId.GetValueOrDefault() == -1);
}
