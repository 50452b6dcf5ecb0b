/*
 * Lookup row for a membership file activity type. It maps its id onto RecordId for generic
 * ILookupDto handling.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared
{
    public class MembershipFileActivityTypeDto : SimpleLookupDtoBase, ILookupDto
    {
        public int MembershipFileActivityTypeId { get; set; }

        /// <summary>
        /// Ignored by both Newtonsoft and System.Text.Json, so serialized output carries only the
        /// named id.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore, System.Text.Json.Serialization.JsonIgnore]
        public int RecordId { get => MembershipFileActivityTypeId; set => MembershipFileActivityTypeId = value; }
    }
}
