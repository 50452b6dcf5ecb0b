/*
 * An activity type lookup that can name a member type and a member status type to switch to. Each
 * target is paired with a flag saying whether that switch applies.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

public class UnionActivityTypeDto : SimpleLookupDtoBase, ILookupDto
{
    public int UnionActivityTypeId { get; set; }

    public bool ShouldAlterMemberType { get; set; }

    public int? ChangeToMemberTypeId { get; set; }

    public bool ShouldAlterMemberStatusType { get; set; }

    public int? ChangeToMemberStatusTypeId { get; set; }

    [StringLength(5)]
    public string LegacyCode { get; set; }

    /// <summary>
    /// This alias of UnionActivityTypeId is hidden from both JSON serializers.
    /// </summary>
    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public int RecordId
    {
        get => UnionActivityTypeId;
        set => UnionActivityTypeId = value;
    }
}
