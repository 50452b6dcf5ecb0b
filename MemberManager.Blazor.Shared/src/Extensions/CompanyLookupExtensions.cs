/*
 * Resolves company contact names, contact email addresses and company names from in-memory lists
 * by their Guid ids, returning null when the id is null or no entry matches.
 */
using MemberManager.Data.DataContracts.Company;

namespace MemberManager.Blazor.Shared.Extensions;

public static class CompanyLookupExtensions
{
    public static string? GetEmployerContactFullName(this IEnumerable<CompanyContactDto> companyContacts, Guid? companyContactId)
    {
        // SingleOrDefault throws InvalidOperationException if two contacts share the id, so the
        // list is expected to hold unique ids.
        return companyContactId is null ? null : companyContacts.SingleOrDefault(ec => ec.CompanyContactId == companyContactId)?.FullName;
    }

    public static string? GetEmployerContactEmailAddress(this IEnumerable<CompanyContactDto> companyContacts, Guid? companyContactId)
    {
        return companyContactId is null ? null : companyContacts.SingleOrDefault(ec => ec.CompanyContactId == companyContactId)?.EmailAddress;
    }

    public static string? GetCompanyName(this IEnumerable<CompanyListItem> companyListItems, Guid? companyId)
    {
        return companyId is null ? null : companyListItems.SingleOrDefault(c => c.CompanyId == companyId)?.CompanyName;
    }
}
