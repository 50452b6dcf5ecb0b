/*
 * Narrows a sequence of trade classifications to those whose IsShownOnMemberPortal flag is true,
 * lazily through LINQ Where.
 */
using MemberManager.Data.DataContracts.Shared;

namespace MemberManager.MemberPortal.Client.Extensions;

public static class LookupsExtensions
{
    public static IEnumerable<TradeClassificationTypeDto> WhereVisibleOnMemberPortal(
        this IEnumerable<TradeClassificationTypeDto> classifications)
    {
        return classifications.Where(tc => tc.IsShownOnMemberPortal);
    }
}
