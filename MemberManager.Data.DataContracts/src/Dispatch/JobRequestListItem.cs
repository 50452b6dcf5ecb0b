/*
 * A flat row for listing job requests, which pairs ids with display text such as status, type,
 * company and worksite names.
 */
namespace MemberManager.Data.DataContracts.Dispatch
{
    public class JobRequestListItem
    {
        public Guid JobRequestId { get; set; }

        public DateOnly? ReviewedOn { get; set; }

        public string? ReviewedBy { get; set; }

        public int JobRequestNumber { get; set; }

        public bool IsShownOnMemberPortal { get; set; }

        public int? JobRequestStatusTypeId { get; set; }

        public string? RequestStatus { get; set; }

        public int? JobRequestTypeId { get; set; }

        public string? RequestType { get; set; }

        public bool IsBackFillAllowed { get; set; }

        public bool IsRandomDrugTestingPerformed { get; set; }

        public bool IsRfidUsed { get; set; }

        public Guid CompanyId { get; set; }

        public string CompanyName { get; set; }

        public int? WorksiteId { get; set; }

        public string? WorksiteName { get; set; }

        /// <summary>
        /// These are plain stored flags set by whoever builds the row, unlike the JobRequestDto
        /// versions, which are computed from the worksite.
        /// </summary>
        public bool IsShopBasedRequest { get; set; }

        public bool IsFieldBasedRequest { get; set; }

        /// <summary>
        /// The dates use different types than in JobRequestDto: here the start date is a DateOnly
        /// and the estimated end date is a DateTime.
        /// </summary>
        public DateOnly? StartDate { get; set; }

        public DateTime? EstimatedEndDate { get; set; }

        public DateTimeOffset CreatedOn { get; set; }

        public DateOnly RequestDate { get; set; }
    }
}
