using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Dispatch
{
    public class JobRequestPendingRecallModel
    {
        /// <summary>
        /// Rejects Guid.Empty, so an update must target an existing pending recall.
        /// </summary>
        [GuidRequired]
        public Guid JobRequestPendingRecallId { get; set; }

        /// <summary>
        /// Typically guid? comes from html and indicates a required field, the only valid values are <see cref="Guid"/> or null. A value of
        /// <see cref="Guid.Empty"/> is not allowed
        /// </summary>
        [Display(Name = "Person ID"), GuidRequired(ErrorMessage = "The person is required")]
        public Guid? PersonId { get; set; }

        /// <summary>
        /// Typically guid? comes from html and indicates a required field, the only valid values are <see cref="Guid"/> or null. A value of
        /// <see cref="Guid.Empty"/> is not allowed
        /// </summary>
        [Display(Name = "Job Request ID"), GuidRequired]
        public Guid JobRequestId { get; set; }

        /// <summary>
        /// In case of field request, this value is required. In case of shop request, the value is null
        /// </summary>
        [Display(Name = "Position Type"), RequiredIf(nameof(IsJobRequestShopBased), false)]
        public int? FieldPositionTypeId { get; set; }

        /// <summary>
        /// In case of field request, the value is null. In case of shop request, this value is required
        /// </summary>
        [Display(Name = "Position Type"), RequiredIf(nameof(IsJobRequestShopBased), true)]
        public int? ShopPositionTypeId { get; set; }

        /// <summary>
        /// Decides which position type is required. True requires ShopPositionTypeId and false
        /// requires FieldPositionTypeId, so it must be set correctly before validation runs.
        /// </summary>
        public bool IsJobRequestShopBased { get; set; }

        /// <summary>
        /// A plain bool, so an omitted value binds as false.
        /// </summary>
        public bool IsTestingRequired { get; set; }

        [StringLength(400)]
        public string? Comments { get; set; }

        /// <summary>
        /// A plain bool; an omitted value binds as false and the recall is treated as not a name
        /// hire.
        /// </summary>
        public bool IsNameHire { get; set; }
        
        public int? PreviousJobTerminationReasonTypeId { get; set; }
    }
}
