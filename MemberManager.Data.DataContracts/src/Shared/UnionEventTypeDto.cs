/*
 * A union event type with its list of excuse types, which the constructor starts as an empty list.
 */
using MemberManager.Common.Enums;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

public class UnionEventTypeDto : SimpleLookupDtoBase, ILookupDto
{
    public UnionEventTypeDto()
    {
        ExcuseTypes = new List<UnionEventExcuseTypeDto>();
    }

    public int UnionEventTypeId { get; set; }

    public List<UnionEventExcuseTypeDto> ExcuseTypes { get; set; }

    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public int RecordId
    {
        get => UnionEventTypeId;
        set => UnionEventTypeId = value;
    }

    /// <summary>
    /// True when the id equals a value defined in UnionEventTypeIds, marking the records that the
    /// enum names.
    /// </summary>
    public bool IsSystemRecord => Enum.IsDefined(typeof(UnionEventTypeIds), UnionEventTypeId);
}
