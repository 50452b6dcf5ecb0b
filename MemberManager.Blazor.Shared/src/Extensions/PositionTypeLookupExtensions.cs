using System.Collections.Generic;
using System.Linq;
using MemberManager.Data.DataContracts.Shared;

namespace MemberManager.Blazor.Shared.Extensions;

/// <summary>
/// Defines extension methods for the server DTOs: FieldPositionTypeDto and ShopPositionTypeDto.
/// </summary>
public static class PositionTypeLookupExtensions
{
    /// <summary>
    /// Gets the field position name by its unique 'field position type' identifer key.
    /// </summary>
    /// <param name="fieldPositionTypes"></param>
    /// <param name="fieldPositionTypeId"></param>
    /// <returns></returns>
    public static string? GetFieldPositionName(this IEnumerable<FieldPositionTypeDto> fieldPositionTypes,
        int? fieldPositionTypeId)
    {
        if (!fieldPositionTypeId.HasValue)
        {
            return null;
        }

        // SingleOrDefault throws if two entries share the id, so the lookup list must hold unique
        // ids; an unknown id yields null.
        return fieldPositionTypes
            .SingleOrDefault(fpt => fpt.FieldPositionTypeId == fieldPositionTypeId)
            ?.PositionName;
    }
    /// <summary>
    /// Returns a boolean indicating if the field position type is eligible for name hires.
    /// </summary>
    /// <param name="fieldPositionTypes"></param>
    /// <param name="fieldPositionTypeId"></param>
    /// <returns></returns>
    public static bool IsPermittedToUseNameHires(this IEnumerable<FieldPositionTypeDto> fieldPositionTypes,
        int? fieldPositionTypeId)
    {
        if (!fieldPositionTypeId.HasValue)
        {
            return false;
        }

        // An unknown id counts as not permitted rather than failing, so a missing lookup entry
        // quietly hides name hire options.
        return fieldPositionTypes
            .SingleOrDefault(spt => spt.FieldPositionTypeId == fieldPositionTypeId)
            ?.IsPermittedToUseNameHires ?? false;
    }
    /// <summary>
    /// Returns a boolean indicating if a member must be tested to qualify for a field position type.
    /// </summary>
    /// <param name="fieldPositionTypes"></param>
    /// <param name="fieldPositionTypeId"></param>
    /// <returns></returns>
    public static bool IsTestingRequired(this IEnumerable<FieldPositionTypeDto> fieldPositionTypes,
        int? fieldPositionTypeId)
    {
        if (!fieldPositionTypeId.HasValue)
        {
            return false;
        }

        // A missing entry reads as no testing required; a duplicate id throws from
        // SingleOrDefault.
        return fieldPositionTypes
            .SingleOrDefault(spt => spt.FieldPositionTypeId == fieldPositionTypeId)
            ?.IsTestingRequired ?? false;
    }

    /// <summary>
    /// Gets the shop position name by its unique 'shop position type' identifer key.
    /// </summary>
    /// <param name="shopPositionTypes"></param>
    /// <param name="shopPositionTypeId"></param>
    /// <returns></returns>
    public static string? GetShopPositionName(this IEnumerable<ShopPositionTypeDto> shopPositionTypes,
        int? shopPositionTypeId)
    {
        if (!shopPositionTypeId.HasValue)
        {
            return null;
        }

        // Same rule as the field lookup: ids must be unique, and an id not in the list gives null.
        return shopPositionTypes
            .SingleOrDefault(spt => spt.ShopPositionTypeId == shopPositionTypeId)
            ?.PositionName;
    }
    /// <summary>
    /// Returns a boolean indicationg if the shop position type requires testing.
    /// </summary>
    /// <param name="shopPositionTypes"></param>
    /// <param name="shopPositionTypeId"></param>
    /// <returns></returns>
    public static bool IsTestingRequired(this IEnumerable<ShopPositionTypeDto> shopPositionTypes,
        int? shopPositionTypeId)
    {
        if (!shopPositionTypeId.HasValue)
        {
            return false;
        }

        // Unknown shop position ids fall back to false, like the field variant.
        return shopPositionTypes
            .SingleOrDefault(spt => spt.ShopPositionTypeId == shopPositionTypeId)
            ?.IsTestingRequired ?? false;
    }
    /// <summary>
    /// Returns a boolean indicating if a shop position type is permitted to use name hires.
    /// </summary>
    /// <param name="shopPositionTypes"></param>
    /// <param name="shopPositionTypeId"></param>
    /// <returns></returns>
    public static bool IsPermittedToUseNameHires(this IEnumerable<ShopPositionTypeDto> shopPositionTypes,
        int? shopPositionTypeId)
    {
        if (!shopPositionTypeId.HasValue)
        {
            return false;
        }

        // False for an unknown id; duplicates throw.
        return shopPositionTypes
            .SingleOrDefault(spt => spt.ShopPositionTypeId == shopPositionTypeId)
            ?.IsPermittedToUseNameHires ?? false;
    }

}
