/*
 * A weld progression type lookup whose RecordId alias maps to WeldProgressionTypeId and is hidden
 * from both serializers.
 */
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

public class WeldProgressionTypeDto : SimpleLookupDtoBase, ILookupDto
{
    public int WeldProgressionTypeId { get; set; }

    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public int RecordId
    {
        get => WeldProgressionTypeId;
        set => WeldProgressionTypeId = value;
    }
}
