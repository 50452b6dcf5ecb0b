/*
 * A weld ticket type lookup whose RecordId alias maps to WeldTicketTypeId and is hidden from both
 * JSON serializers.
 */
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

public class WeldTicketTypeDto : SimpleLookupDtoBase, ILookupDto
{
    public int WeldTicketTypeId { get; set; }

    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public int RecordId
    {
        get => WeldTicketTypeId;
        set => WeldTicketTypeId = value;
    }
}
