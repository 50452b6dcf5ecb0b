/*
 * A weld test type lookup whose RecordId alias maps to WeldTestTypeId and is hidden from both
 * serializers.
 */
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

public class WeldTestTypeDto : SimpleLookupDtoBase, ILookupDto
{
    public int WeldTestTypeId { get; set; }

    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public int RecordId
    {
        get => WeldTestTypeId;
        set => WeldTestTypeId = value;
    }
}
