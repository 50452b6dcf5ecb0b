/*
 * Declares country lookups that return lists of country models, give a localized display name for
 * a lookup code, and check whether a code denotes Canada or the United States.
 */
namespace MemberManager.Common.Services.Interfaces;

public interface ICountryService
{
    IEnumerable<CountryModel> GetEmployableCountries();
    IEnumerable<CountryModel> GetAllCountries();
    IEnumerable<CountryModel> GetAllCountriesOrdered();
    string GetLocalizedCountryDisplayName(string lookupCode);
    bool IsCanadaIsoCode(string lookupCode);
    bool IsUnitedStatesIsoCode(string lookupCode);
}
