/*
 * A trade certification lookup with a prefix of up to five characters and a flag saying whether a
 * document is required.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

public class TradeCertificationTypeDto : SimpleLookupDtoBase, ILookupDto
{
    public int TradeCertificationTypeId { get; set; }

    [StringLength(5)]
    public string Prefix { get; set; }

    public bool IsDocumentRequired { get; set; }

    /// <summary>
    /// The alias is hidden from both JSON serializers and reads and writes
    /// TradeCertificationTypeId.
    /// </summary>
    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public int RecordId
    {
        get => TradeCertificationTypeId;
        set => TradeCertificationTypeId = value;
    }
}
