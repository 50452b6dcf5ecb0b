/*
 * Summarizes one job request for lists. It carries the number, type and status, the employer, an
 * optional worksite, field-or-shop markers, request, creation and start dates, and an optional
 * transfer source worksite.
 */
using System;

namespace MemberManager.Data.DataContracts.Dispatch;

public class JobRequestBasicInfoListItem
{
    public Guid JobRequestId { get; set; }

    public int JobRequestNumber { get; set; }

    public int? JobRequestTypeId { get; set; }

    public string JobRequestType { get; set; }

    public int? JobRequestStatusTypeId { get; set; }

    public string JobRequestStatusType { get; set; }

    public DateTimeOffset RequestDate { get; set; }

    public Guid CompanyId { get; set; }

    public string CompanyName { get; set; }

    public int? WorksiteId { get; set; }

    public string WorksiteName { get; set; }

    /// <summary>
    /// The FieldOrShop text and the two boolean flags are set independently, and nothing here
    /// derives one from the other.
    /// </summary>
    public string FieldOrShop { get; set; }

    public bool IsShopBasedRequest { get; set; }

    public bool IsFieldBasedRequest { get; set; }

    public DateTimeOffset CreatedOn { get; set; }

    public DateTimeOffset? StartDate { get; set; }

    public int? TransferFromWorksiteId { get; set; }
}
