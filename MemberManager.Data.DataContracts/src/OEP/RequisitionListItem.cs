/*
 * Read-only row for requisition lists. It combines the requisition id with job request number,
 * status and type, company, worksite, field/shop label, start date and time, ordering contact,
 * closed and archived flags, and creation and update audit data.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace MemberManager.Data.DataContracts.OEP
{
    public class RequisitionListItem
    {
        public Guid RequisitionId { get; set; }

        /// <summary>
        /// Every job-request field is nullable, so a row can carry a requisition with no job
        /// request values filled in.
        /// </summary>
        public Guid? JobRequestId { get; set; }

        public int? JobRequestNumber { get; set; }

        public int? LabourPowerJobRequestId { get; set; }

        public DateOnly? RequestDate { get; set; }

        public int? JobRequestStatusTypeId { get; set; }

        public string? JobRequestStatusType { get; set; }

        public int? JobRequestTypeId { get; set; }

        public string? JobRequestType { get; set; }

        public Guid CompanyId { get; set; }

        public string? CompanyName { get; set; }

        public int? WorksiteId { get; set; }

        public string? WorksiteName { get; set; }
        public string? FieldOrShop { get; set; }

        public DateOnly? StartDate { get; set; }

        /// <summary>
        /// Start time is held as plain text next to the DateOnly start date; no parsing or
        /// combining happens here.
        /// </summary>
        public string? StartTime { get; set; }

        public string? EmployerRequisitionNumber { get; set; }
        public Guid OrderedByEmployerContactId { get; set; }

        public string? OrderedByEmployerContactName { get; set; }

        public bool? IsJobRequestClosed { get; set; }

        public bool? IsArchived { get; set; }

        public Guid? AccessToRequisitionEmployerContactId { get; set; }

        /// <summary>
        /// The creation timestamp is non-nullable, while the update timestamp and user are
        /// nullable, so a row with no recorded update carries null for both.
        /// </summary>
        public DateTimeOffset RequisitionCreatedOn { get; set; }

        public string? RequisitionCreatedBy { get; set; }

        public DateTimeOffset? RequisitionUpdatedOn { get; set; }
        
        public string? RequisitionUpdatedBy { get; set; }

    }
}
