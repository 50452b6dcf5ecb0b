using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Dispatch
{
    /// <summary>
    /// Used when indicating a person has been selected to be dispatched back to the job request position
    /// </summary>
    public class JobRequestRecallSelectionSaveModel
    {
        /// <summary>
        /// Typically guid? comes from html and indicates a required field, the only valid values are <see cref="Guid"/> or null. A value of
        /// <see cref="Guid.Empty"/> is not allowed
        /// </summary>
        [Display(Name = "Person ID"), GuidRequired]
        public Guid PersonId { get; set; }

        /// <summary>
        /// Each position is required only when the other is null, so at least one must be given.
        /// Setting both also passes.
        /// </summary>
        [RequiredIf(nameof(ShopPositionId), null, ErrorMessage = "You must specify a field position if no shop position is specified")]
        public int? FieldPositionId { get; set; }

        [RequiredIf(nameof(FieldPositionId), null, ErrorMessage = "You must specify a shop position if no field position is specified")]
        public int? ShopPositionId { get; set; }
    }
}
