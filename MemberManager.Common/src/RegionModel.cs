#nullable enable
using MemberManager.Common;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Common
{
    /// <summary>
    /// Model for the MemberRegion database table.
    /// </summary>
    public class RegionModel
    {
        /// <summary>
        /// Two-letter ISO code, so it fits the three-character limit on IsoCode.
        /// </summary>
        public const string AlbertaIsoCode = "AB";
        /// <summary>
        /// Country prefix plus underscore plus region code, six characters, matching the LookupCode
        /// limit.
        /// </summary>
        public const string AlbertaLookupCode = "CA_AB";

        /// <summary>
        /// 3-character ISO code for the region.
        /// </summary>
        [StringLength(3)]
        public string IsoCode { get; set; } = null!;

        /// <summary>
        /// Legacy lookup code. Should be converted to the ISO code in the future, but it is needed by the older
        /// Union system.
        /// 
        /// Has the country code as a prefix, plus underscore.
        /// 
        /// 6 characters in length.
        /// </summary>
        [JsonIgnore]
        [StringLength(6)]
        public string? LookupCode { get; set; }

        /// <summary>
        /// Initialised to null! so the compiler accepts it; whoever creates the model must set it.
        /// </summary>
        [StringLength(50)]
        public string Name { get; set; } = null!;
    }
}
