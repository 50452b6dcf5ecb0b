/*
 * Declares region lookups: a check for known ISO 3166 region codes, a region list, and localized
 * display names by lookup or ISO code.
 */
namespace MemberManager.Common.Services.Interfaces;

public interface IRegionService
{
    bool IsWellKnownRegionCode(string iso3166RegionCode);
    IEnumerable<RegionModel> GetRegions();
    string GetLocalizedRegionDisplayNameByLookupCode(string iso3166LookupCode);
    string GetLocalizedRegionDisplayNameByIsoCode(string isoCode);
}
