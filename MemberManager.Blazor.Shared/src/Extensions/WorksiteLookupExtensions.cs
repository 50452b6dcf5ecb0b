using MemberManager.Data.DataContracts.Shared;

namespace MemberManager.Blazor.Shared.Extensions;

/// <summary>
/// Defines extension methods for the server DTO: WorksiteDto.
/// </summary>
public static class WorksiteLookupExtensions
{
    /// <summary>
    /// Gets the name of a worksite by its unique identifier.
    /// </summary>
    /// <param name="worksites"></param>
    /// <param name="worksiteId"></param>
    /// <returns></returns>
    public static string? GetWorksiteName(this IEnumerable<WorksiteDto> worksites, int? worksiteId)
    {
        if (!worksiteId.HasValue)
        {
            return null;
        }

        // Unlike the other lookups, a null list gives null here instead of throwing.
        if (worksites == null)
        {
            return null;
        }

        // Ids must be unique or SingleOrDefault throws.
        return worksites
            .SingleOrDefault(w => w.WorksiteId == worksiteId)
            ?.WorksiteName;

    }

    /// <summary>
    /// Gets the name of the worksite's union region by its unique identifier.
    /// </summary>
    /// <param name="worksites"></param>
    /// <param name="worksiteId"></param>
    /// <returns></returns>
    public static string? GetWorksiteRegionName(this IEnumerable<WorksiteDto> worksites, int? worksiteId)
    {
        if (!worksiteId.HasValue)
        {
            return null;
        }

        if (worksites == null)
        {
            return null;
        }

        return worksites
            .SingleOrDefault(w => w.WorksiteId == worksiteId)
            ?.RegionName;

    }
    /// <summary>
    /// Gets a string value indicating if a worksite is a shop or a field.
    /// </summary>
    /// <param name="worksites"></param>
    /// <param name="worksiteId"></param>
    /// <returns></returns>
    public static string? GetWorksiteFieldOrShop(this IEnumerable<WorksiteDto> worksites, int? worksiteId)
    {
        if (!worksiteId.HasValue)
        {
            return null;
        }

        if (worksites == null)
        {
            return null;
        }

        // The raw text, expected to be "Shop" or "Field", feeds the two checks below.
        return worksites
            .SingleOrDefault(w => w.WorksiteId == worksiteId)
            ?.FieldOrShop;
    }
    /// <summary>
    /// Returns a boolean value indicating if a worksite is a shop.
    /// </summary>
    /// <param name="worksites"></param>
    /// <param name="worksiteId"></param>
    /// <returns></returns>
    public static bool IsShopWorksite(this IEnumerable<WorksiteDto> worksites, int? worksiteId)
    {
        if (!worksiteId.HasValue)
        {
            return false;
        }
        var worksite = worksites.GetWorksiteFieldOrShop(worksiteId);

        // Exact, case-sensitive match; any other value, null list or unknown id gives false.
        return worksite == "Shop";
    }
    /// <summary>
    /// Returns a boolean value indicating if a worksite is a field.
    /// </summary>
    /// <param name="worksites"></param>
    /// <param name="worksiteId"></param>
    /// <returns></returns>
    public static bool IsFieldWorksite(this IEnumerable<WorksiteDto> worksites, int? worksiteId)
    {
        if (!worksiteId.HasValue)
        {
            return false;
        }
        var worksite = worksites.GetWorksiteFieldOrShop(worksiteId);

        // Same exact text rule as the shop check, with "Field".
        return worksite == "Field";
    }

}
