/*
 * A fee-waiver reason lookup. Only Newtonsoft skips RecordId, so System.Text.Json still writes it.
 */
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

public class UnionFeesWaiveReasonDto : SimpleLookupDtoBase, ILookupDto
{
    public int UnionFeesWaiveReasonId { get; set; }

    [JsonIgnore]
    public int RecordId
    {
        get => UnionFeesWaiveReasonId;
        set => UnionFeesWaiveReasonId = value;
    }
}
