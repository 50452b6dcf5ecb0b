/*
 * A lookup for what a work-related suspension applies to. Only Newtonsoft skips RecordId, so
 * System.Text.Json still writes it.
 */
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

public class WorkRelatedSuspendedFromTypeDto : SimpleLookupDtoBase, ILookupDto
{
    public int WorkRelatedSuspendedFromTypeId { get; set; }

    [JsonIgnore]
    public int RecordId
    {
        get => WorkRelatedSuspendedFromTypeId;
        set => WorkRelatedSuspendedFromTypeId = value;
    }
}
