using System.ComponentModel.DataAnnotations;
using MemberManager.Data.DataContracts.Person;

namespace MemberManager.Data.DataContracts.Dispatch
{
    /// <summary>
    /// A list row for a person pending transfer to a job request, with a required person id, the
    /// preferred name, registration number and field or shop position type.
    /// </summary>
    public class JobRequestPendingTransferListItem : PersonWithFullNameBase
    {
        public Guid JobRequestId { get; set; }

        public Guid JobRequestPendingTransferId { get; set; }

        public Guid PersonId { get; set; }

        [StringLength(80)]
        public string? PreferredName { get; set; }

        public string? UnionRegistrationNumber { get; set; }

        public int? FieldPositionTypeId { get; set; }

        public int? ShopPositionTypeId { get; set; }

        public bool IsNameHire { get; set; }
    }
}
