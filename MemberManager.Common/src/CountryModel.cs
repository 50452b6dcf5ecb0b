/*
 * Country name with its ISO code, both required and non-empty, plus the Canadian and US codes as
 * constants.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Common;

public class CountryModel
{
    public const string CanadaIsoCode = "CA";
    public const string UnitedStatesIsoCode = "US";

    [StringLength(3)]
    [Required(AllowEmptyStrings = false)]
    public string IsoCode { get; set; }

    [StringLength(100)]
    [Required(AllowEmptyStrings = false)]
    public string Name { get; set; }
}
