// Stand-in for the member portal's server: the lookup lists (LookupsClient).

namespace MemberManager.Stubs.ServerApi.Routes;

/// <summary>
/// <c>GET lookups/{name}</c> for each name LookupsClient calls, anonymous.
/// </summary>
public static class LookupRoutes
{
    private static readonly Dictionary<string, Func<SeedLookups, object>> Lists = new()
    {
        ["trades"] = lookups => lookups.Trades,
        ["trade-classifications"] = lookups => lookups.TradeClassifications,
        ["trade-certification-types"] = lookups => lookups.TradeCertificationTypes,
        ["charge-item-types"] = lookups => lookups.ChargeItemTypes,
        ["companies"] = lookups => lookups.Companies,
        ["safety-training-vendors"] = lookups => lookups.SafetyTrainingVendors,
        ["field-position-types"] = lookups => lookups.FieldPositionTypes,
        ["shop-position-types"] = lookups => lookups.ShopPositionTypes,
        ["courses"] = lookups => lookups.Courses,
        ["request-open-to-types"] = lookups => lookups.RequestOpenToTypes,
        ["request-shift-schedule-types"] = lookups => lookups.RequestShiftScheduleTypes,
        ["request-living-support-types"] = lookups => lookups.RequestLivingSupportTypes,
        ["page-categories"] = lookups => lookups.PageCategories,
        ["document-categories"] = lookups => lookups.DocumentCategories,
        ["lodges"] = lookups => lookups.Lodges,
        ["member-types"] = lookups => lookups.MemberTypes,
        ["payment-method-types"] = lookups => lookups.PaymentMethodTypes,
    };

    public static void MapLookupRoutes(this IEndpointRouteBuilder app)
    {
        app.MapGet("lookups/{name}", (string name, ServerState state) => Lists.TryGetValue(name, out var list)
            ? NewtonsoftJson.Ok(list(state.Lookups))
            : throw new ApiException(StatusCodes.Status404NotFound, $"There is no lookup named {name}."));
    }
}
