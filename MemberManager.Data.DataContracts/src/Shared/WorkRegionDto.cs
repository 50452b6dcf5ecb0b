/*
 * A work region lookup whose RecordId alias maps to WorkRegionId and is hidden from both
 * serializers.
 */
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

public class WorkRegionDto : SimpleLookupDtoBase, ILookupDto
{
    public int WorkRegionId { get; set; }

    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public int RecordId
    {
        get => WorkRegionId;
        set => WorkRegionId = value;
    }
}
