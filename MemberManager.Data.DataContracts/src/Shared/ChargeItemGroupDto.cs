/*
 * Lookup entry for a charge item group. RecordId aliases ChargeItemGroupId and only
 * System.Text.Json skips it.
 */
using System.Text.Json.Serialization;

namespace MemberManager.Data.DataContracts.Shared;

public class ChargeItemGroupDto : SimpleLookupDtoBase, ILookupDto
{
    public int ChargeItemGroupId { get; set; }

    [JsonIgnore]
    public int RecordId
    {
        get => ChargeItemGroupId;
        set => ChargeItemGroupId = value;
    }
}
