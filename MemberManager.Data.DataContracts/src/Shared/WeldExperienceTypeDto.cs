/*
 * A weld experience type lookup whose RecordId alias reads and writes WeldExperienceTypeId and is
 * hidden from both serializers.
 */
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

public class WeldExperienceTypeDto : SimpleLookupDtoBase, ILookupDto
{
    public int WeldExperienceTypeId { get; set; }

    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public int RecordId
    {
        get => WeldExperienceTypeId;
        set => WeldExperienceTypeId = value;
    }
}
