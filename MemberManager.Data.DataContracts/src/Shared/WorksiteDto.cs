/*
 * A worksite lookup with a validated name, region and field-or-shop code, an optional owner, a
 * location, and a shallow Clone exposed through ICloneable.
 */
using MemberManager.Common.Spatial;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

public class WorksiteDto : ILookupDto, ICloneable
{
    public int WorksiteId { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(200)]
    [Display(Name = "Worksite Name")]
    public string WorksiteName { get; set; }

    [StringLength(50)]
    [Display(Name = "Region Name")]
    public string RegionName { get; set; }

    /// <summary>
    /// The type is nullable so that Required rejects a missing region; a plain int would hold 0 and
    /// always pass.
    /// </summary>
    [Required]
    [Display(Name = "Region")]
    public int? WorkRegionId { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(5)]
    [Display(Name = "Field/Shop")]
    public string FieldOrShop { get; set; }

    public int? WorksiteOwnerId { get; set; }

    public string WorksiteOwnerName { get; set; }

    public LatLong LatLong { get; set; }

    public bool IsActive { get; set; }

    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public int RecordId
    {
        get => WorksiteId;
        set => WorksiteId = value;
    }

    /// <summary>
    /// Returns object, so callers must cast. Fields are copied as they stand, so any
    /// reference-typed member is shared between the original and the copy.
    /// </summary>
    public object Clone() => MemberwiseClone();
}
