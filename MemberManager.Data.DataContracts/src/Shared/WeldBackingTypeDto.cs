/*
 * A weld backing type lookup whose RecordId alias maps to WeldBackingTypeId and is hidden from
 * both JSON serializers.
 */
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

public class WeldBackingTypeDto : SimpleLookupDtoBase, ILookupDto
{
    public int WeldBackingTypeId { get; set; }

    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public int RecordId
    {
        get => WeldBackingTypeId;
        set => WeldBackingTypeId = value;
    }
}
