using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// A work-related suspension type with an optional number of days. Its RecordId alias maps to
/// WorkRelatedSuspensionTypeId and is hidden from both JSON serializers.
/// </summary>
public class WorkRelatedSuspensionTypeDto : SimpleLookupDtoBase, ILookupDto
{
    public int WorkRelatedSuspensionTypeId { get; set; }

    public int? NumberOfSuspensionDays { get; set; }

    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public int RecordId
    {
        get => WorkRelatedSuspensionTypeId;
        set => WorkRelatedSuspensionTypeId = value;
    }
}
