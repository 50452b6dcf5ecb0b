/*
 * Looks up attributes of a charge item type by id within a supplied list, for display and editing
 * rules.
 */
using MemberManager.Data.DataContracts.Shared;

namespace MemberManager.Blazor.Shared.Extensions;

public static class ChargeItemTypeExtensions
{
    public static string? GetDescription(this IEnumerable<ChargeItemTypeDto> chargeItemTypes, int? chargeItemTypeId)
    {
        // SingleOrDefault throws if the list holds more than one entry with the id; an id with no
        // match yields null.
        return !chargeItemTypeId.HasValue ? null : chargeItemTypes.SingleOrDefault(cig => cig.ChargeItemTypeId == chargeItemTypeId)?.Description;
    }

    public static bool? IsUnitCostEditable(this IEnumerable<ChargeItemTypeDto> chargeItemTypes, int? chargeItemTypeId)
    {
        // A null id gives false, while an id not found in the list gives null, so callers see two
        // different non-true results.
        return !chargeItemTypeId.HasValue ? false : chargeItemTypes.SingleOrDefault(cig => cig.ChargeItemTypeId == chargeItemTypeId)?.IsUserAmountInputAllowed;
    }

    public static bool? IsQuantityEditable(this IEnumerable<ChargeItemTypeDto> chargeItemTypes, int? chargeItemTypeId)
    {
        return !chargeItemTypeId.HasValue ? false : chargeItemTypes.SingleOrDefault(cig => cig.ChargeItemTypeId == chargeItemTypeId)?.IsQuantityAdjustmentAllowed;
    }

    public static decimal GetUnitCost(this IEnumerable<ChargeItemTypeDto> chargeItemTypes, int? chargeItemTypeId)
    {
        // Both a null id and an unmatched id fall back to zero; for example, id 7 absent from the
        // list returns 0.
        return !chargeItemTypeId.HasValue ? decimal.Zero : chargeItemTypes.SingleOrDefault(cig => cig.ChargeItemTypeId == chargeItemTypeId)?.UnitCost ?? decimal.Zero;
    }
}
