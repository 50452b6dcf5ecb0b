/*
 * A lookup entry for a document category. RecordId is an alias that reads and writes
 * MemberPortalDocumentCategoryId, and both serializers ignore it, so only the named id is
 * serialized.
 */
using MemberManager.Data.DataContracts.Shared;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.CMS;

public class MemberPortalDocumentCategoryDto : SimpleLookupDtoBase, ILookupDto
{
    public int MemberPortalDocumentCategoryId { get; set; }

    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public int RecordId
    {
        get => MemberPortalDocumentCategoryId;
        set => MemberPortalDocumentCategoryId = value;
    }
}
