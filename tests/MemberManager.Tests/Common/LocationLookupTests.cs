/*
 * Checks that CountryService and RegionService turn ISO and lookup codes into display names, that
 * countries come back in the stated order without repeats, and that every region gets a name.
 */
using MemberManager.Common.Services.Implementations;

namespace MemberManager.Tests.Common;

/// <summary>
/// Country and region names come from the Lookups resource.
/// </summary>
public class LocationLookupTests
{
    [Theory]
    [InlineData("CA", "Canada")]
    [InlineData("GB", "United Kingdom")]
    [InlineData("ZZ", "ZZ")]
    public void CountryNameComesFromTheResource(string isoCode, string expectedName)
    {
        // The ZZ case shows an unknown country code coming back unchanged as its own name rather
        // than throwing.
        Assert.Equal(expectedName, new CountryService().GetLocalizedCountryDisplayName(isoCode));
    }

    [Fact]
    public void OrderedCountriesStartWithCanadaAndTheUnitedStatesThenAreSortedByName()
    {
        var names = new CountryService().GetAllCountriesOrdered().Select(c => c.Name).ToList();

        Assert.Equal(["Canada", "United States"], names.Take(2));
        // Past the first two entries, the names must already be in current-culture order, and no
        // name may appear twice.
        Assert.Equal(names.Skip(2).Order(StringComparer.CurrentCulture), names.Skip(2));
        Assert.Equal(names.Count, names.Distinct().Count());
    }

    [Theory]
    [InlineData("ON", "Ontario")]
    [InlineData("NL", "Newfoundland and Labrador")]
    [InlineData("WA", "Washington")]
    public void RegionNameByIsoCodeTriesCanadaThenTheUnitedStates(string isoCode, string expectedName)
    {
        Assert.Equal(expectedName, new RegionService().GetLocalizedRegionDisplayNameByIsoCode(isoCode));
    }

    [Fact]
    public void EveryWellKnownRegionHasANameFromTheResource()
    {
        var regions = new RegionService().GetRegions().ToList();

        Assert.Equal("British Columbia", regions.Single(r => r.LookupCode == "CA_BC").Name);
        // Each region's name must differ from its lookup code, as British Columbia does for CA_BC.
        Assert.All(regions, r => Assert.NotEqual(r.LookupCode, r.Name));
    }
}
