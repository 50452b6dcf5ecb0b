/*
 * Lookup row for a remittance status type, with its id also exposed as RecordId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared
{
    public class RemittanceStatusTypeDto : SimpleLookupDtoBase, ILookupDto
    {
        public int RemittanceStatusTypeId { get; set; }

        /// <summary>
        /// Hidden from Newtonsoft serialization only.
        /// </summary>
        [JsonIgnore]
        public int RecordId { get => RemittanceStatusTypeId; set => RemittanceStatusTypeId = value; }
    }
}
