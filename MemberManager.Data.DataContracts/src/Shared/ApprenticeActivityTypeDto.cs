/*
 * Lookup entry for an apprentice activity type. RecordId reads and writes
 * ApprenticeActivityTypeId, and both JSON serializers skip it, so the id is sent once.
 */
using System.Text.Json.Serialization;

namespace MemberManager.Data.DataContracts.Shared;

public class ApprenticeActivityTypeDto : SimpleLookupDtoBase, ILookupDto
{
    public int ApprenticeActivityTypeId { get; set; }

    [JsonIgnore]
    [Newtonsoft.Json.JsonIgnore]
    public int RecordId
    {
        get => ApprenticeActivityTypeId;
        set => ApprenticeActivityTypeId = value;
    }
}
