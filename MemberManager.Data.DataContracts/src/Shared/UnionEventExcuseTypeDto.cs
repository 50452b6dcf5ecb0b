/*
 * An excuse type tied to a required union event type, with a RecordId alias and a Clone method.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

public class UnionEventExcuseTypeDto : SimpleLookupDtoBase, ILookupDto
{
    public int UnionEventExcuseTypeId { get; set; }

    [Required]
    public int? UnionEventTypeId { get; set; }

    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public int RecordId
    {
        get => UnionEventExcuseTypeId;
        set => UnionEventExcuseTypeId = value;
    }

    /// <summary>
    /// A shallow copy is independent here because every property is a number, a flag or an
    /// immutable string.
    /// </summary>
    public UnionEventExcuseTypeDto Clone() => (UnionEventExcuseTypeDto)MemberwiseClone();
}
