/*
 * Edit model for a person's work-related suspension. It carries where the person is suspended
 * from, optional company, worksite, owner or camp scope, effective and expiry dates, type or
 * free-text reason, cancellation details and two optional stored documents. Validation uses data
 * annotations plus project attributes for date order and conditional reason. Two computed flags
 * are hidden from both JSON serializers.
 */
using MemberManager.Common;
using MemberManager.Common.Annotations;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person
{
    public class PersonWorkRelatedSuspensionDto : SoftDeleteAuditInformationDtoBase
    {
        public Guid PersonWorkRelatedSuspensionId { get; set; }

        [Required]
        [Display(Name = "Suspended From")]
        public int? WorkRelatedSuspendedFromTypeId { get; set; }

        [Display(Name = "Person")]
        [GuidRequired]
        public Guid PersonId { get; set; }

        /// <summary>
        /// Optional scope ids; none are required by the attributes here.
        /// </summary>
        public Guid? CompanyId { get; set; }
        public int? WorksiteId { get; set; }
        public int? WorksiteOwnerId { get; set; }
        public int? JobRequestCampId { get; set; }

        [Required]
        [Display(Name = "Effective Date")]
        public DateOnly? EffectiveDate { get; set; }

        /// <summary>
        /// The project attribute compares this date with EffectiveDate and reports the given
        /// message when expiry is not later.
        /// </summary>
        [Display(Name = "Expiry Date")]
        [DateTimeLaterThanOtherDateTime(nameof(EffectiveDate), ErrorMessage = "Expiry date must be later than effective date")]
        public DateOnly? ExpiryDate { get; set; }

        [StringLength(200)]
        public string? ExpiredBy { get; set; }

        [Required]
        [Display(Name = "Suspension Type")]
        public int? WorkRelatedSuspensionTypeId { get; set; }

        /// <summary>
        /// Free-text reason is required only when the suspension type id is -1, the case the error
        /// message describes.
        /// </summary>
        [RequiredIf(nameof(WorkRelatedSuspensionTypeId), -1, ErrorMessage = "This is required since you have not selected a pre-defined suspension reason.")]
        [StringLength(250)]
        public string? OtherSuspensionReason { get; set; }

        [Display(Name = "Cancellation Reason")]
        [StringLength(250)]
        public string? CancellationReason { get; set; }

        [StringLength(200)]
        [Display(Name = "Cancelled By")]
        public string? CancelledBy { get; set; }

        [Display(Name = "Cancelled On")]
        public DateTimeOffset? CancelledOn { get; set; }

        [StringLength(250)]
        [Display(Name = "Additional Notes")]
        public string? AdditionalNotes { get; set; }

        public Guid? SuspensionDocumentStoredDocumentId { get; set; }
        /// <summary>
        /// Each stored document is validated as a nested object when present.
        /// </summary>
        [ValidateComplexType]
        public StoredDocumentDto? SuspensionDocumentStoredDocument { get; set; }
        public Guid? AdditionalDocumentStoredDocumentId { get; set; }
        [ValidateComplexType]
        public StoredDocumentDto? AdditionalDocumentStoredDocument { get; set; }

        /// <summary>
        /// JsonIgnore from both Newtonsoft and System.Text.Json keeps this computed value out of
        /// serialized output.
        /// </summary>
        [JsonIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public bool HasRecordExpired
        {
            get
            {
                // Expired when the expiry date is today or earlier by the local clock, when the
                // record is archived, or when a non-blank cancellation reason exists. An expiry
                // equal to today already counts, since the test is >=. A null expiry alone never
                // expires.
                if ((ExpiryDate.HasValue && DateOnly.FromDateTime(DateTime.Now) >= ExpiryDate) ||
                    IsArchived || !string.IsNullOrWhiteSpace(CancellationReason))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// True when either stored document object is present; ids alone without loaded objects
        /// give false.
        /// </summary>
        [JsonIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public bool HasDocuments => AdditionalDocumentStoredDocument != null || SuspensionDocumentStoredDocument != null;
    }
}
