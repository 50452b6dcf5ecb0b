/*
 * A weld position type lookup whose RecordId alias reads and writes WeldPositionTypeId and is
 * hidden from both serializers.
 */
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

public class WeldPositionTypeDto : SimpleLookupDtoBase, ILookupDto
{
    public int WeldPositionTypeId { get; set; }

    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public int RecordId
    {
        get => WeldPositionTypeId;
        set => WeldPositionTypeId = value;
    }
}
