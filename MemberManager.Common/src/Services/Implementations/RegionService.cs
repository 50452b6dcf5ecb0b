/*
 * Serves a fixed table of Canada-prefixed and US-prefixed regions and turns region codes into
 * display names from the Lookups resources. Each entry pairs a lookup code, which is a country
 * prefix joined to a two-letter code, with that ISO code. GetRegions copies every entry with its
 * Name resolved by lookup code. IsWellKnownRegionCode matches ISO codes against the table. The
 * ISO-code name lookup tries the Canadian resource key before the US one.
 */
using MemberManager.Common.Resources;
using MemberManager.Common.Services.Interfaces;

namespace MemberManager.Common.Services.Implementations
{
    public class RegionService : IRegionService
    {
        /// <summary>
        /// Holds 13 entries with the CA_ prefix and 53 with US_, 66 in all, and no two-letter code
        /// appears under both prefixes. Name is left unset here because GetLocalizedRegion fills it
        /// on each call. This order is the order GetRegions yields.
        /// </summary>
        private static readonly RegionModel[] WellKnownRegions =
                new[]
                {
                    new RegionModel
                    {
                        // A lookup code is the country prefix, an underscore and the ISO code.
                        // GetLocalizedRegionDisplayNameByLookupCode prepends Region_ to it, giving
                        // the resource key Region_CA_AB for this entry.
                        LookupCode = "CA_AB",
                        IsoCode = "AB"
                    },
                    new RegionModel
                    {
                        LookupCode = "CA_BC",
                        IsoCode = "BC"
                    },
                    new RegionModel
                    {
                        LookupCode = "CA_MB",
                        IsoCode = "MB"
                    },
                    new RegionModel
                    {
                        LookupCode = "CA_NB",
                        IsoCode = "NB"
                    },
                    new RegionModel
                    {
                        LookupCode = "CA_NL",
                        IsoCode = "NL"
                    },
                    new RegionModel
                    {
                        LookupCode = "CA_NS",
                        IsoCode = "NS"
                    },
                    new RegionModel
                    {
                        LookupCode = "CA_NT",
                        IsoCode = "NT"
                    },
                    new RegionModel
                    {
                        LookupCode = "CA_NU",
                        IsoCode = "NU"
                    },
                    new RegionModel
                    {
                        LookupCode = "CA_ON",
                        IsoCode = "ON"
                    },
                    new RegionModel
                    {
                        LookupCode = "CA_PE",
                        IsoCode = "PE"
                    },
                    new RegionModel
                    {
                        LookupCode = "CA_QC",
                        IsoCode = "QC"
                    },
                    new RegionModel
                    {
                        LookupCode = "CA_SK",
                        IsoCode = "SK"
                    },
                    new RegionModel
                    {
                        LookupCode = "CA_YT",
                        IsoCode = "YT"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_AK",
                        IsoCode = "AK"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_AL",
                        IsoCode = "AL"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_AR",
                        IsoCode = "AR"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_AZ",
                        IsoCode = "AZ"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_CA",
                        IsoCode = "CA"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_CO",
                        IsoCode = "CO"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_CT",
                        IsoCode = "CT"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_DC",
                        IsoCode = "DC"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_DE",
                        IsoCode = "DE"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_FL",
                        IsoCode = "FL"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_GA",
                        IsoCode = "GA"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_HI",
                        IsoCode = "HI"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_IA",
                        IsoCode = "IA"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_ID",
                        IsoCode = "ID"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_IL",
                        IsoCode = "IL"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_IN",
                        IsoCode = "IN"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_KS",
                        IsoCode = "KS"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_KY",
                        IsoCode = "KY"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_LA",
                        IsoCode = "LA"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_MA",
                        IsoCode = "MA"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_MD",
                        IsoCode = "MD"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_ME",
                        IsoCode = "ME"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_MI",
                        IsoCode = "MI"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_MN",
                        IsoCode = "MN"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_MO",
                        IsoCode = "MO"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_MS",
                        IsoCode = "MS"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_MT",
                        IsoCode = "MT"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_NC",
                        IsoCode = "NC"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_ND",
                        IsoCode = "ND"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_NE",
                        IsoCode = "NE"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_NH",
                        IsoCode = "NH"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_NJ",
                        IsoCode = "NJ"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_NM",
                        IsoCode = "NM"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_NV",
                        IsoCode = "NV"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_NY",
                        IsoCode = "NY"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_OH",
                        IsoCode = "OH"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_OK",
                        IsoCode = "OK"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_OR",
                        IsoCode = "OR"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_PA",
                        IsoCode = "PA"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_PR",
                        IsoCode = "PR"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_RI",
                        IsoCode = "RI"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_SC",
                        IsoCode = "SC"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_SD",
                        IsoCode = "SD"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_TN",
                        IsoCode = "TN"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_TX",
                        IsoCode = "TX"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_UT",
                        IsoCode = "UT"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_VA",
                        IsoCode = "VA"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_VI",
                        IsoCode = "VI"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_VT",
                        IsoCode = "VT"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_WA",
                        IsoCode = "WA"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_WI",
                        IsoCode = "WI"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_WV",
                        IsoCode = "WV"
                    },
                    new RegionModel
                    {
                        LookupCode = "US_WY",
                        IsoCode = "WY"
                    }
                };

        /// <summary>
        /// Checks input against ISO codes only. The comparison is ordinal and case-sensitive, with
        /// no trimming, so "ON" and "TX" match while "on", " ON" and the lookup code "CA_ON" do
        /// not.
        /// </summary>
        public bool IsWellKnownRegionCode(string regionCode)
        {
            if (string.IsNullOrWhiteSpace(regionCode))
            {
                return false;
            }

            // Any stops at the first matching entry, so at most all 66 entries are scanned.
            return GetWellKnownRegions()
               .Any(x => x.IsoCode == regionCode);
        }

        /// <summary>
        /// Select is deferred, so each enumeration of the result builds fresh models and queries
        /// the resources again under the UI culture current at that moment. Callers get new
        /// objects, never the table entries themselves.
        /// </summary>
        public IEnumerable<RegionModel> GetRegions()
        {
            return WellKnownRegions
               .Select(GetLocalizedRegion);
        }

        /// <summary>
        /// Accepts any string, not only codes from the table, and returns an empty string for blank
        /// input.
        /// </summary>
        public string GetLocalizedRegionDisplayNameByLookupCode(string lookupCode)
        {
            if (string.IsNullOrWhiteSpace(lookupCode))
            {
                return string.Empty;
            }

            // For "US_TX" the key becomes Region_US_TX.
            string lookup = $"Region_{lookupCode}";

            // GetString uses the current UI culture and yields null when the key is absent.
            string? resource = Lookups.ResourceManager.GetString(lookup);

            // A resource that is present but blank is treated like a missing one.
            if (!string.IsNullOrWhiteSpace(resource))
            {
                return resource;
            }

            // Without a usable resource, the caller gets the lookup code itself, for example
            // "US_TX". The result is therefore empty only for blank input.
            return lookupCode;
        }

        /// <summary>
        /// Resolves a name from a bare two-letter code by trying both country prefixes in turn,
        /// since the code alone does not carry one. Blank input gives an empty string.
        /// </summary>
        public string GetLocalizedRegionDisplayNameByIsoCode(string isoCode)
        {
            if (string.IsNullOrWhiteSpace(isoCode))
            {
                return string.Empty;
            }

            // The Canadian key is tried first: for "ON" this is Region_CA_ON. For "TX" it is
            // Region_CA_TX, and the US key is used only when that gives null or blank.
            string lookup = $"Region_CA_{isoCode}";
            string? resource = Lookups.ResourceManager.GetString(lookup);

            if (string.IsNullOrWhiteSpace(resource))
            {
                // For the table code "CA", the first key tried is Region_CA_CA, and this fallback
                // then tries Region_US_CA.
                lookup = $"Region_US_{isoCode}";

                resource = Lookups.ResourceManager.GetString(lookup);
            }

            if (!string.IsNullOrWhiteSpace(resource))
            {
                return resource;
            }

            // If neither key yields a non-blank resource, the ISO code is returned unchanged.
            return isoCode;
        }

        /// <summary>
        /// Returns the static array itself rather than a copy; in this class only
        /// IsWellKnownRegionCode calls it.
        /// </summary>
        private static IEnumerable<RegionModel> GetWellKnownRegions()
        {
            return WellKnownRegions;
        }

        /// <summary>
        /// Builds a new model from a table entry by copying both codes and resolving Name through
        /// the lookup-code path. A missing resource therefore leaves Name equal to the lookup code,
        /// such as "CA_AB".
        /// </summary>
        private RegionModel GetLocalizedRegion(RegionModel template)
        {
            // The table holds no null entries, so this guard does not fire when reached through
            // GetRegions.
            if (template == null)
            {
                throw new ArgumentNullException(nameof(template));
            }

            // Because the result is a new object, setting its Name never writes into the shared
            // static table.
            return new RegionModel
                   {
                       IsoCode = template.IsoCode,
                       LookupCode = template.LookupCode,
                       Name = GetLocalizedRegionDisplayNameByLookupCode(template.LookupCode)
                   };
        }
    }
}
