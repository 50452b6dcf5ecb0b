/*
 * Read-only row for a person's work-related suspensions. It pairs each id with a display name
 * (suspended from, company, worksite, owner, camp, suspension type), plus cancellation and audit
 * data. HasRecordExpired and HasDocuments repeat the edit model's rules and are excluded from
 * JSON.
 */
using MemberManager.Common;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person
{
    public class PersonWorkRelatedSuspensionListItem
    {
        public Guid PersonWorkRelatedSuspensionId { get; set; }

        public Guid PersonId { get; set; }

        /// <summary>
        /// Effective date and suspended-from type are non-nullable here, so the list row always
        /// carries values for them.
        /// </summary>
        public DateOnly EffectiveDate { get; set; }
        public int WorkRelatedSuspendedFromTypeId { get; set; }

        public string? SuspendedFrom { get; set; }
        
        public DateOnly? ExpiryDate { get; set; }
        
        public string? ExpiredBy { get; set; }

        public Guid? CompanyId { get; set; }
        
        public string? CompanyName { get; set; }

        public int? WorksiteId { get; set; }

        public string? WorksiteName { get; set; }

        public int? WorksiteOwnerId { get; set; }

        public string? WorksiteOwnerName { get; set; }

        public int? JobRequestCampId { get; set; }

        public string? JobRequestCampName { get; set; }

        public int? WorkRelatedSuspensionTypeId { get; set; }

        /// <summary>
        /// Display text for the suspension type, beside its id.
        /// </summary>
        public string? Suspension { get; set; }

        public string? AdditionalNotes { get; set; }

        public Guid? SuspensionDocumentStoredDocumentId { get; set; }

        public StoredDocumentDto? SuspensionDocumentStoredDocument { get; set; }

        public Guid? AdditionalDocumentStoredDocumentId { get; set; }
        public StoredDocumentDto? AdditionalDocumentStoredDocument { get; set; }

        public string? CancellationReason { get; set; }

        /// <summary>
        /// StringLength only takes effect when this row is run through validation.
        /// </summary>
        [StringLength(200)]
        public string? CancelledBy { get; set; }
        
        public DateTimeOffset? CancelledOn { get; set; }
        
        public bool IsArchived { get; set; }

        public DateTimeOffset CreatedOn { get; set; }

        public string? CreatedBy { get; set; }

        public DateTimeOffset? UpdatedOn { get; set; }

        public string? UpdatedBy { get; set; }

        /// <summary>
        /// Same rule as the edit model: expiry date reached, archived, or a non-blank cancellation
        /// reason.
        /// </summary>
        [JsonIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public bool HasRecordExpired
        {
            get
            {
                // Uses DateTime.Now, so the result depends on the server's local date; for
                // example, a row whose expiry equals today reports true.
                if ((ExpiryDate.HasValue && DateOnly.FromDateTime(DateTime.Now) >= ExpiryDate) || IsArchived || !string.IsNullOrWhiteSpace(CancellationReason))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Counts only loaded document objects, not the stored document ids.
        /// </summary>
        [JsonIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public bool HasDocuments => AdditionalDocumentStoredDocument != null || SuspensionDocumentStoredDocument != null;
    }
}
