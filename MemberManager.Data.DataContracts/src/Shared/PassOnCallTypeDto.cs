/*
 * Lookup row for a pass-on-call type. It maps its id onto RecordId so generic ILookupDto code can
 * read and set it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared
{
    public class PassOnCallTypeDto : SimpleLookupDtoBase, ILookupDto
    {
        public int PassOnCallTypeId { get; set; }

        /// <summary>
        /// Skipped by both JSON serializers.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore, System.Text.Json.Serialization.JsonIgnore]
        public int RecordId { get => PassOnCallTypeId; set => PassOnCallTypeId = value; }
    }
}
