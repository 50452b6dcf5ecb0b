/*
 * Lookup row for a member status type, exposing its id again as RecordId for code that works with
 * ILookupDto.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared
{
    public class MemberStatusTypeDto : SimpleLookupDtoBase, ILookupDto
    {
        public int MemberStatusTypeId { get; set; }

        /// <summary>
        /// Both JSON serializers skip this alias, so the id is written only once.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore, System.Text.Json.Serialization.JsonIgnore]
        public int RecordId { get => MemberStatusTypeId; set => MemberStatusTypeId = value; }
    }
}
