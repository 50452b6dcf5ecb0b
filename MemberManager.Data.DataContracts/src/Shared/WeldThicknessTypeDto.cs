/*
 * A weld thickness type lookup whose RecordId alias maps to WeldThicknessTypeId and is hidden from
 * both serializers.
 */
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

public class WeldThicknessTypeDto : SimpleLookupDtoBase, ILookupDto
{
    public int WeldThicknessTypeId { get; set; }

    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public int RecordId
    {
        get => WeldThicknessTypeId;
        set => WeldThicknessTypeId = value;
    }
}
