/*
 * A list row for a person pending recall to a job request, with position, registration, testing
 * and name hire details added to its base class.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Data.DataContracts.Person;

namespace MemberManager.Data.DataContracts.Dispatch
{
    public class JobRequestPendingRecallListItem : PersonWithFullNameBase
    {
        public Guid JobRequestPendingRecallId { get; set; }
        
        public Guid JobRequestId { get; set; }

        /// <summary>
        /// Field and shop position types are separate nullable ids, and the matching model requires
        /// the field id for a field request and the shop id for a shop request.
        /// </summary>
        public int? FieldPositionTypeId { get; set; }

        public int? ShopPositionTypeId { get; set; }

        public Guid? PersonId { get; set; }

        [StringLength(80)]
        public string? PreferredName { get; set; }

        public string? UnionRegistrationNumber { get; set; }

        public bool? IsTestingRequired { get; set; }

        [StringLength(400)]
        public string? Comments { get; set; }

        public bool IsNameHire { get; set; }
        
        public int? PreviousJobTerminationReasonTypeId { get; set; }
    }
}
