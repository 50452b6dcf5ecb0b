using MemberManager.Data.DataContracts.Shared;

namespace MemberManager.Blazor.Shared.Extensions;

/// <summary>
/// Defines extension methods for the server DTO: TradeClassificationTypeDto.
/// </summary>
public static class TradeLookupExtensions
{

    /// <summary>
    /// Gets the "Classification Name" for a trade classification. (e.g. "Journeyperson", "Apprentice", ETC.)
    /// </summary>
    /// <param name="classifications"></param>
    /// <param name="classificationTypeId"></param>
    /// <returns></returns>
    public static string? GetTradeClassificationName(
        this IEnumerable<TradeClassificationTypeDto> classifications, int? classificationTypeId)
    {
        // Zero is treated like null here, as an unselected value, so it never reaches the lookup.
        if (!classificationTypeId.HasValue || classificationTypeId.Value == 0)
        {
            return null;
        }

        // SingleOrDefault needs unique classification ids; an unmatched id gives null.
        return classifications
            .SingleOrDefault(cl => cl.TradeClassificationTypeId == classificationTypeId)
            ?.TradeClassificationName;

    }

    /// <summary>
    /// Gets the "Trade Type ID" for a trade classification.
    /// </summary>
    /// <param name="classifications"></param>
    /// <param name="classificationTypeId"></param>
    /// <returns></returns>
    public static int? GetTradeTypeId(this IEnumerable<TradeClassificationTypeDto> classifications,
        int? classificationTypeId)
    {
        // Null means no selection or no match; callers cannot tell these apart.
        if (!classificationTypeId.HasValue || classificationTypeId.Value == 0)
        {
            return null;
        }

        return classifications
            .SingleOrDefault(cl => cl.TradeClassificationTypeId == classificationTypeId)
            ?.TradeTypeId;
    }

    /// <summary>
    /// Gets the "Trade Type Name" for a Trade Type ID.
    /// </summary>
    /// <param name="tradeType"></param>
    /// <param name="tradeTypeId"></param>
    /// <returns></returns>
    public static string? GetTradeTypeName(this IEnumerable<TradeTypeDto> tradeType, int? tradeTypeId)
    {
        if (!tradeTypeId.HasValue || tradeTypeId.Value == 0)
        {
            return null;
        }

        // Zero and null both give null, before the list is read.
        return tradeType
            .SingleOrDefault(t => t.TradeTypeId == tradeTypeId.Value)
            ?.TradeName;
    }

    /// <summary>
    /// Gets "Classification Level" for a trade classification. (e.g. "Journeyperson", "Apprentice", ETC.)
    /// </summary>
    /// <param name="classifications"></param>
    /// <param name="classificationTypeId"></param>
    /// <returns></returns>
    public static string? GetTradeClassificationLevelName(
        this IEnumerable<TradeClassificationTypeDto> classifications, int? classificationTypeId)
    {
        if (!classificationTypeId.HasValue || classificationTypeId.Value == 0)
        {
            return null;
        }

        // The level string returned here is what IsJourneyman and IsApprentice compare against
        // exact text.
        return classifications
            .SingleOrDefault(cl => cl.TradeClassificationTypeId == classificationTypeId)
            ?.TradeClassificationLevel;
    }

    /// <summary>
    /// Returns the full TradeClassificationTypeDto eloquent object
    /// </summary>
    /// <param name="classifications"></param>
    /// <param name="classificationTypeId"></param>
    /// <returns></returns>
    public static TradeClassificationTypeDto? GetTradeClassification(
        this IEnumerable<TradeClassificationTypeDto> classifications, int? classificationTypeId)
    {
        if (!classificationTypeId.HasValue || classificationTypeId.Value == 0)
        {
            return null;
        }

        // Returns the whole record, or null for zero, null or an unknown id; a duplicate id
        // throws.
        return classifications
            .SingleOrDefault(cl => cl.TradeClassificationTypeId == classificationTypeId);
    }

    /// <summary>
    /// Filters a collection of TradeClassificationTypeDto by the provided TradeTypeId
    /// </summary>
    /// <param name="classifications"></param>
    /// <param name="tradeTypeId"></param>
    /// <returns></returns>
    public static IEnumerable<TradeClassificationTypeDto>? WhereTradeTypeId(
        this IEnumerable<TradeClassificationTypeDto> classifications, int? tradeTypeId)
    {
        // Returns null, not an empty sequence, for no trade type, so callers must check for null
        // before enumerating.
        if (!tradeTypeId.HasValue || tradeTypeId.Value == 0)
        {
            return null;
        }

        // Deferred: the filter runs each time the result is enumerated, against the source as it
        // is then.
        return classifications
            .Where(tc => tc.TradeTypeId == tradeTypeId);
    }

    /// <summary>
    /// Returns a boolean value indicating if the Trade requires BC Welder Certificate records.
    /// </summary>
    /// <param name="tradeTypes"></param>
    /// <param name="tradeTypeId"></param>
    /// <returns></returns>
    public static bool IsWelderTrade(this IEnumerable<TradeTypeDto> tradeTypes, int? tradeTypeId)
    {
        // Zero is not filtered out here, unlike the other trade lookups; it just finds no match
        // and returns false.
        if (!tradeTypeId.HasValue)
        {
            return false;
        }

        var tradeType = tradeTypes
            .SingleOrDefault(t => t.TradeTypeId == tradeTypeId);

        return tradeType != null && tradeType.IsWelderTrade;
    }

    /// <summary>
    /// Returns a boolean value indicating if the trade classification requires BC Welder Certificate records.
    /// </summary>
    /// <param name="tradeTypes"></param>
    /// <param name="classifications"></param>
    /// <param name="classificationTypeId"></param>
    /// <returns></returns>
    public static bool IsWelderTradeClassification(this IEnumerable<TradeTypeDto> tradeTypes,
        IEnumerable<TradeClassificationTypeDto> classifications, int? classificationTypeId)
    {
        // Only tradeTypes is checked; a null classifications list throws from SingleOrDefault
        // instead.
        if (tradeTypes == null)
        {
            throw new ArgumentNullException(nameof(tradeTypes));
        }

        if (!classificationTypeId.HasValue || classificationTypeId.Value == 0)
        {
            return false;
        }

        var classification = classifications
            .SingleOrDefault(cl => cl.TradeClassificationTypeId == classificationTypeId);

        // An unknown classification, or one whose trade type is missing, reads as not a welder
        // trade.
        return classification != null && IsWelderTrade(tradeTypes, classification.TradeTypeId);
    }

    /// <summary>
    /// Returns a boolean value indicating if the trade classification requires BC Welder Certificate records.
    /// </summary>
    /// <param name="classifications"></param>
    /// <param name="tradeTypes"></param>
    /// <param name="classificationTypeId"></param>
    /// <returns></returns>
    public static bool IsWelderTradeClassification(
        this IEnumerable<TradeClassificationTypeDto> classifications,
        IEnumerable<TradeTypeDto> tradeTypes,
        int? classificationTypeId)
    {
        // Same logic as the overload above with the receiver swapped, so either list can be the
        // extension target.
        if (tradeTypes == null)
        {
            throw new ArgumentNullException(nameof(tradeTypes));
        }

        if (!classificationTypeId.HasValue || classificationTypeId.Value == 0)
        {
            return false;
        }

        var classification = classifications
            .SingleOrDefault(cl => cl.TradeClassificationTypeId == classificationTypeId);

        return classification != null && tradeTypes.IsWelderTrade(classification.TradeTypeId);
    }

    /// <summary>
    /// Returns a boolean value indicating if the trade classification is a "Journeyperson".
    /// </summary>
    /// <param name="classifications"></param>
    /// <param name="classificationTypeId"></param>
    /// <returns></returns>
    public static bool IsJourneyman(
        this IEnumerable<TradeClassificationTypeDto> classifications, int? classificationTypeId)
    {
        // Exact, case-sensitive match on the level name, so any spelling change in the data turns
        // this false.
        if (!classificationTypeId.HasValue || classificationTypeId.Value == 0)
        {
            return false;
        }

        return GetTradeClassificationLevelName(classifications, classificationTypeId) == "Journeyperson";
    }

    /// <summary>
    /// Returns a boolean value indicating if the trade classification is an "Apprentice".
    /// </summary>
    /// <param name="classifications"></param>
    /// <param name="classificationTypeId"></param>
    /// <returns></returns>
    public static bool IsApprentice(
        this IEnumerable<TradeClassificationTypeDto> classifications, int? classificationTypeId)
    {
        // Zero is not screened here, but GetTradeClassificationLevelName returns null for it, so
        // the result is still false.
        if (!classificationTypeId.HasValue)
        {
            return false;
        }

        return GetTradeClassificationLevelName(classifications, classificationTypeId) == "Apprentice";
    }

    /// <summary>
    /// Returns the name of the trade type for.. a classification type.
    /// </summary>
    /// <param name="classifications"></param>
    /// <param name="tradeTypes"></param>
    /// <param name="classificationTypeId"></param>
    /// <returns></returns>
    public static string? GetTradeTypeNameFromClassificationTypeId(
        this IEnumerable<TradeClassificationTypeDto> classifications,
        IEnumerable<TradeTypeDto>? tradeTypes,
        int? classificationTypeId)
    {
        if (!classificationTypeId.HasValue)
        {
            return null;
        }

        // A null trade type list is treated as empty, which ends in null below rather than an
        // exception.
        if (tradeTypes == null)
        {
            tradeTypes = new List<TradeTypeDto>();
        }

        // Materialized once so the emptiness check and the name lookup do not enumerate the source
        // twice.
        var uiTradeTypes = tradeTypes.ToList();

        if (!uiTradeTypes.Any())
        {
            return null;
        }

        var classificationType = classifications
            .SingleOrDefault(c => c.TradeClassificationTypeId == classificationTypeId);

        if (classificationType is null)
        {
            return null;
        }

        // Zero and unknown trade type ids give null through GetTradeTypeName.
        return uiTradeTypes.GetTradeTypeName(
            classificationType.TradeTypeId);
    }
}
