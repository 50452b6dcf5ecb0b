/*
 * Carries one worksite owner whose name is required, non-empty and capped at 200 characters by
 * data-annotation validation.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// Lookup for worksite owners, keyed by WorksiteOwnerId.
/// </summary>
public class WorksiteOwnerDto : ILookupDto
{
    public int WorksiteOwnerId { get; set; }

    [StringLength(200)]
    [Required(AllowEmptyStrings = false)]
    [Display(Name = "Worksite Owner Name")]
    public string WorksiteOwnerName { get; set; }

    public bool IsActive { get; set; }

    /// <summary>
    /// RecordId reads and writes WorksiteOwnerId itself, so both JSON serializers skip it and only
    /// the real key is written.
    /// </summary>
    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public int RecordId
    {
        get => WorksiteOwnerId;
        set => WorksiteOwnerId = value;
    }
}
