/*
 * Builds localized country lists and answers country-code questions. Country codes come from two
 * static arrays: the two employment countries and the full list. Each listing method copies the
 * template entries through GetLocalizedCountry, which fills Name from the Lookups resources, so
 * the static arrays are never handed out or changed. A static helper maps a region code to its
 * country prefix using a shared RegionService instance.
 */
namespace MemberManager.Common.Services.Implementations;

using MemberManager.Common.Resources;
using MemberManager.Common.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Keeps no per-instance state, so any instance returns the same results as any other.
/// </summary>
public class CountryService : ICountryService
{
    /// <summary>
    /// Listed in the order the employment countries appear in GetEmployableCountries and at the
    /// head of GetAllCountriesOrdered; both codes also appear in AllCountries.
    /// </summary>
    private static readonly CountryModel[] EmploymentCountries = [
        new CountryModel { IsoCode = "CA" },
        new CountryModel { IsoCode = "US" }];

    /// <summary>
    /// The array order has no effect on output: GetAllCountries and GetAllCountriesOrdered sort by
    /// localized name, and IsWellKnownCountryCode only checks whether a code is present.
    /// </summary>
    private static readonly CountryModel[] AllCountries = [
        new CountryModel { IsoCode = "AF" },
        new CountryModel { IsoCode = "AL" },
        new CountryModel { IsoCode = "DZ" },
        new CountryModel { IsoCode = "AD" },
        new CountryModel { IsoCode = "AO" },
        new CountryModel { IsoCode = "AG" },
        new CountryModel { IsoCode = "AR" },
        new CountryModel { IsoCode = "AM" },
        new CountryModel { IsoCode = "AU" },
        new CountryModel { IsoCode = "AT" },
        new CountryModel { IsoCode = "AZ" },
        new CountryModel { IsoCode = "BS" },
        new CountryModel { IsoCode = "BH" },
        new CountryModel { IsoCode = "BD" },
        new CountryModel { IsoCode = "BB" },
        new CountryModel { IsoCode = "BY" },
        new CountryModel { IsoCode = "BE" },
        new CountryModel { IsoCode = "BZ" },
        new CountryModel { IsoCode = "BJ" },
        new CountryModel { IsoCode = "BT" },
        new CountryModel { IsoCode = "BO" },
        new CountryModel { IsoCode = "BA" },
        new CountryModel { IsoCode = "BW" },
        new CountryModel { IsoCode = "BR" },
        new CountryModel { IsoCode = "BN" },
        new CountryModel { IsoCode = "BG" },
        new CountryModel { IsoCode = "BF" },
        new CountryModel { IsoCode = "MM" },
        new CountryModel { IsoCode = "BI" },
        new CountryModel { IsoCode = "KH" },
        new CountryModel { IsoCode = "CM" },
        new CountryModel { IsoCode = "CV" },
        new CountryModel { IsoCode = "CF" },
        new CountryModel { IsoCode = "TD" },
        new CountryModel { IsoCode = "CL" },
        new CountryModel { IsoCode = "CN" },
        new CountryModel { IsoCode = "CO" },
        new CountryModel { IsoCode = "KM" },
        new CountryModel { IsoCode = "CD" },
        new CountryModel { IsoCode = "CK" },
        new CountryModel { IsoCode = "CR" },
        new CountryModel { IsoCode = "CI" },
        new CountryModel { IsoCode = "HR" },
        new CountryModel { IsoCode = "CU" },
        new CountryModel { IsoCode = "CY" },
        new CountryModel { IsoCode = "CZ" },
        new CountryModel { IsoCode = "DK" },
        new CountryModel { IsoCode = "DJ" },
        new CountryModel { IsoCode = "DM" },
        new CountryModel { IsoCode = "DO" },
        new CountryModel { IsoCode = "TL" },
        new CountryModel { IsoCode = "EC" },
        new CountryModel { IsoCode = "EG" },
        new CountryModel { IsoCode = "SV" },
        new CountryModel { IsoCode = "GQ" },
        new CountryModel { IsoCode = "ER" },
        new CountryModel { IsoCode = "EE" },
        new CountryModel { IsoCode = "ET" },
        new CountryModel { IsoCode = "FJ" },
        new CountryModel { IsoCode = "FI" },
        new CountryModel { IsoCode = "FR" },
        new CountryModel { IsoCode = "GA" },
        new CountryModel { IsoCode = "GM" },
        new CountryModel { IsoCode = "GE" },
        new CountryModel { IsoCode = "DE" },
        new CountryModel { IsoCode = "GH" },
        new CountryModel { IsoCode = "GR" },
        new CountryModel { IsoCode = "GD" },
        new CountryModel { IsoCode = "GT" },
        new CountryModel { IsoCode = "GN" },
        new CountryModel { IsoCode = "GW" },
        new CountryModel { IsoCode = "GY" },
        new CountryModel { IsoCode = "HT" },
        new CountryModel { IsoCode = "HN" },
        new CountryModel { IsoCode = "HU" },
        new CountryModel { IsoCode = "IS" },
        new CountryModel { IsoCode = "IN" },
        new CountryModel { IsoCode = "ID" },
        new CountryModel { IsoCode = "IR" },
        new CountryModel { IsoCode = "IQ" },
        new CountryModel { IsoCode = "IE" },
        new CountryModel { IsoCode = "IL" },
        new CountryModel { IsoCode = "IT" },
        new CountryModel { IsoCode = "JM" },
        new CountryModel { IsoCode = "JP" },
        new CountryModel { IsoCode = "JO" },
        new CountryModel { IsoCode = "KZ" },
        new CountryModel { IsoCode = "KE" },
        new CountryModel { IsoCode = "KI" },
        new CountryModel { IsoCode = "KP" },
        new CountryModel { IsoCode = "KR" },
        new CountryModel { IsoCode = "KW" },
        new CountryModel { IsoCode = "KG" },
        new CountryModel { IsoCode = "LV" },
        new CountryModel { IsoCode = "LB" },
        new CountryModel { IsoCode = "LS" },
        new CountryModel { IsoCode = "LR" },
        new CountryModel { IsoCode = "LY" },
        new CountryModel { IsoCode = "LI" },
        new CountryModel { IsoCode = "LT" },
        new CountryModel { IsoCode = "LU" },
        new CountryModel { IsoCode = "MK" },
        new CountryModel { IsoCode = "MG" },
        new CountryModel { IsoCode = "MW" },
        new CountryModel { IsoCode = "MY" },
        new CountryModel { IsoCode = "MV" },
        new CountryModel { IsoCode = "ML" },
        new CountryModel { IsoCode = "MT" },
        new CountryModel { IsoCode = "MH" },
        new CountryModel { IsoCode = "MR" },
        new CountryModel { IsoCode = "MU" },
        new CountryModel { IsoCode = "MX" },
        new CountryModel { IsoCode = "FM" },
        new CountryModel { IsoCode = "MD" },
        new CountryModel { IsoCode = "MC" },
        new CountryModel { IsoCode = "MN" },
        new CountryModel { IsoCode = "ME" },
        new CountryModel { IsoCode = "MA" },
        new CountryModel { IsoCode = "MZ" },
        new CountryModel { IsoCode = "NA" },
        new CountryModel { IsoCode = "NR" },
        new CountryModel { IsoCode = "NP" },
        new CountryModel { IsoCode = "NL" },
        new CountryModel { IsoCode = "NZ" },
        new CountryModel { IsoCode = "NI" },
        new CountryModel { IsoCode = "NE" },
        new CountryModel { IsoCode = "NG" },
        new CountryModel { IsoCode = "NU" },
        new CountryModel { IsoCode = "NO" },
        new CountryModel { IsoCode = "OM" },
        new CountryModel { IsoCode = "PK" },
        new CountryModel { IsoCode = "PW" },
        new CountryModel { IsoCode = "PS" },
        new CountryModel { IsoCode = "PA" },
        new CountryModel { IsoCode = "PG" },
        new CountryModel { IsoCode = "PY" },
        new CountryModel { IsoCode = "PE" },
        new CountryModel { IsoCode = "PH" },
        new CountryModel { IsoCode = "PL" },
        new CountryModel { IsoCode = "PT" },
        new CountryModel { IsoCode = "QA" },
        new CountryModel { IsoCode = "RO" },
        new CountryModel { IsoCode = "RU" },
        new CountryModel { IsoCode = "RW" },
        new CountryModel { IsoCode = "EH" },
        new CountryModel { IsoCode = "KN" },
        new CountryModel { IsoCode = "LC" },
        new CountryModel { IsoCode = "VC" },
        new CountryModel { IsoCode = "WS" },
        new CountryModel { IsoCode = "SM" },
        new CountryModel { IsoCode = "ST" },
        new CountryModel { IsoCode = "SA" },
        new CountryModel { IsoCode = "SN" },
        new CountryModel { IsoCode = "RS" },
        new CountryModel { IsoCode = "SC" },
        new CountryModel { IsoCode = "SL" },
        new CountryModel { IsoCode = "SG" },
        new CountryModel { IsoCode = "SK" },
        new CountryModel { IsoCode = "SI" },
        new CountryModel { IsoCode = "SB" },
        new CountryModel { IsoCode = "SO" },
        new CountryModel { IsoCode = "ZA" },
        new CountryModel { IsoCode = "SS" },
        new CountryModel { IsoCode = "ES" },
        new CountryModel { IsoCode = "LK" },
        new CountryModel { IsoCode = "SD" },
        new CountryModel { IsoCode = "SR" },
        new CountryModel { IsoCode = "SZ" },
        new CountryModel { IsoCode = "SE" },
        new CountryModel { IsoCode = "CH" },
        new CountryModel { IsoCode = "SY" },
        new CountryModel { IsoCode = "TW" },
        new CountryModel { IsoCode = "TJ" },
        new CountryModel { IsoCode = "TZ" },
        new CountryModel { IsoCode = "TH" },
        new CountryModel { IsoCode = "TG" },
        new CountryModel { IsoCode = "TO" },
        new CountryModel { IsoCode = "TT" },
        new CountryModel { IsoCode = "TN" },
        new CountryModel { IsoCode = "TR" },
        new CountryModel { IsoCode = "CA" },
        new CountryModel { IsoCode = "TM" },
        new CountryModel { IsoCode = "TV" },
        new CountryModel { IsoCode = "UG" },
        new CountryModel { IsoCode = "UA" },
        new CountryModel { IsoCode = "AE" },
        new CountryModel { IsoCode = "GB" },
        new CountryModel { IsoCode = "UY" },
        new CountryModel { IsoCode = "UZ" },
        new CountryModel { IsoCode = "VU" },
        new CountryModel { IsoCode = "VA" },
        new CountryModel { IsoCode = "VE" },
        new CountryModel { IsoCode = "VN" },
        new CountryModel { IsoCode = "YE" },
        new CountryModel { IsoCode = "ZM" },
        new CountryModel { IsoCode = "ZW" },
        new CountryModel { IsoCode = "US" }];

    private static CountryService instance = new();

    /// <summary>
    /// Shared static instance used only by the static GetCountryIsoCodeFromRegionIsoCode, which has
    /// no instance of this class to work with.
    /// </summary>
    private static RegionService regionService = new();

    /// <summary>
    /// The query is deferred, so each enumeration builds new localized models in array order (CA,
    /// then US), using the resource culture in effect at that moment.
    /// </summary>
    public IEnumerable<CountryModel> GetEmployableCountries() =>
        EmploymentCountries.Select(this.GetLocalizedCountry);

    /// <summary>
    /// Sorting happens after localization, so the order follows the translated names, compared with
    /// the default string comparer, rather than the ISO codes.
    /// </summary>
    public IEnumerable<CountryModel> GetAllCountries() =>
        from x in AllCountries
        select this.GetLocalizedCountry(x) into t
        orderby t.Name
        select t;

    /// <summary>
    /// Puts the employment countries first, then all countries sorted by name. DistinctBy keeps the
    /// first item for each IsoCode, so the later CA and US entries from the sorted part are
    /// dropped. For example, the result starts CA, US, and each remaining country appears once in
    /// name order.
    /// </summary>
    public IEnumerable<CountryModel> GetAllCountriesOrdered() => (
        from x in EmploymentCountries
        select this.GetLocalizedCountry(x) into t
        select t).Concat(from x in AllCountries
                         select this.GetLocalizedCountry(x) into t
                         orderby t.Name
                         select t).DistinctBy(x => x.IsoCode);

    /// <summary>
    /// Gets the localized display name for country.
    /// </summary>
    /// <param name="lookupCode">The lookup code.</param>
    /// <returns>The display name.</returns>
    public string GetLocalizedCountryDisplayName(string lookupCode)
    {
        if (string.IsNullOrEmpty(lookupCode))
        {
            return string.Empty;
        }

        // For example, "US" becomes the key "Country_US".
        var resourceKey = $"Country_{lookupCode}";
        // ResourceManager looks the key up for the current UI culture and falls back to the
        // neutral resources. It returns null when no culture defines the key.
        var resourceString = Lookups.ResourceManager.GetString(resourceKey);

        // A missing, empty or whitespace-only resource string makes the method return the raw
        // code. A caller therefore always gets something displayable, such as "XK" for a code with
        // no resource entry.
        if (string.IsNullOrWhiteSpace(resourceString))
        {
            return lookupCode;
        }

        return resourceString;
    }

    /// <summary>
    /// A null code throws, unlike the other checks here. The comparison ignores case, so "us" and
    /// "US" both count as known. The check runs against AllCountries only, which also contains both
    /// employment codes.
    /// </summary>
    public bool IsWellKnownCountryCode(string iso3166Code) => iso3166Code == null
                ? throw new ArgumentNullException(nameof(iso3166Code))
                : Array.Exists(AllCountries, x => string.Equals(
                    x.IsoCode, iso3166Code, StringComparison.InvariantCultureIgnoreCase));

    /// <summary>
    /// Determines whether is canada iso code.
    /// </summary>
    /// <param name="lookupCode">The lookup code.</param>
    /// <returns>
    /// <c>true</c> if is canada iso code; otherwise, <c>false</c>.
    /// </returns>
    public bool IsCanadaIsoCode(string lookupCode) => string.IsNullOrWhiteSpace(lookupCode) == false
        && "CA".Equals(lookupCode);

    /// <summary>
    /// Determines whether is United States iso code.
    /// </summary>
    /// <param name="lookupCode">The lookup code.</param>
    /// <returns>
    /// <c>true</c> if is United States iso code; otherwise, <c>false</c>.
    /// </returns>
    public bool IsUnitedStatesIsoCode(string lookupCode) => string.IsNullOrWhiteSpace(lookupCode) == false
             && "US".Equals(lookupCode);

    /// <summary>
    /// Returns null for a null or blank input and for a region code that matches no region.
    /// Otherwise it returns the first two characters of the matching region's LookupCode.
    /// </summary>
    public static string GetCountryIsoCodeFromRegionIsoCode(string regionIsoCode)
    {
        // The null-conditional stops the chain when no region matches, so the slice runs only on a
        // found region. Matching ignores case under the current culture. Example: if a region's
        // LookupCode begins "CA", the result is "CA". A LookupCode shorter than two characters
        // makes the range slice throw ArgumentOutOfRangeException.
        return string.IsNullOrWhiteSpace(regionIsoCode)
            ? null
            : regionService.GetRegions().FirstOrDefault(r =>
            string.Equals(r.IsoCode, regionIsoCode, StringComparison.CurrentCultureIgnoreCase))?.LookupCode[..2];
    }

    /// <summary>
    /// Returns a new model rather than the shared template, so callers can change the results
    /// without affecting the static arrays or later calls.
    /// </summary>
    private CountryModel GetLocalizedCountry(CountryModel templateCountry)
    {
        if (templateCountry == null)
        {
            throw new ArgumentNullException(nameof(templateCountry));
        }

        // Only IsoCode and Name are set. Name comes from GetLocalizedCountryDisplayName, so an
        // untranslated country shows its code as its name.
        CountryModel country = new()
        {
            IsoCode = templateCountry.IsoCode,
            Name = this.GetLocalizedCountryDisplayName(templateCountry.IsoCode)
        };

        return country;
    }
}
