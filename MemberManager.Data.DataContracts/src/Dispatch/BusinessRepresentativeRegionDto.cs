/*
 * Links a business representative to one work region and a field-or-shop value, with
 * data-annotation rules for validation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Dispatch;

public class BusinessRepresentativeRegionDto
{
    public Guid BusinessRepresentativeRegionId { get; set; }

    public Guid BusinessRepresentativeId { get; set; }

    public string RegionName { get; set; }

    /// <summary>
    /// Nullable so that Required rejects an unselected region, where a plain int would default to
    /// zero and pass.
    /// </summary>
    [Required]
    [Display(Name = "Region")]
    public int? WorkRegionId { get; set; }

    /// <summary>
    /// Must not be null, empty or whitespace, and may be at most five characters.
    /// </summary>
    [Required(AllowEmptyStrings = false)]
    [StringLength(5)]
    public string FieldOrShop { get; set; }
}
