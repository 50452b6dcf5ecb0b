// Stand-in for the member portal's server: the lookup lists that `GET lookups/{name}` serves.

using MemberManager.Data.DataContracts.CMS;
using MemberManager.Data.DataContracts.Company;
using MemberManager.Data.DataContracts.Shared;

namespace MemberManager.Stubs.ServerApi;

/// <summary>
/// The seeded lookup lists, one a route name of LookupsClient.
/// </summary>
public class SeedLookups
{
    public List<TradeTypeDto> Trades { get; set; } = [];

    public List<TradeClassificationTypeDto> TradeClassifications { get; set; } = [];

    public List<TradeCertificationTypeDto> TradeCertificationTypes { get; set; } = [];

    public List<ChargeItemTypeDto> ChargeItemTypes { get; set; } = [];

    public List<CompanyListItem> Companies { get; set; } = [];

    public List<SafetyTrainingProviderListItem> SafetyTrainingVendors { get; set; } = [];

    public List<FieldPositionTypeDto> FieldPositionTypes { get; set; } = [];

    public List<ShopPositionTypeDto> ShopPositionTypes { get; set; } = [];

    public List<CourseDto> Courses { get; set; } = [];

    public List<JobRequestOpenToTypeDto> RequestOpenToTypes { get; set; } = [];

    public List<JobRequestShiftScheduleTypeDto> RequestShiftScheduleTypes { get; set; } = [];

    public List<JobRequestLivingSupportTypeDto> RequestLivingSupportTypes { get; set; } = [];

    public List<MemberPortalPageCategoryDto> PageCategories { get; set; } = [];

    public List<MemberPortalDocumentCategoryDto> DocumentCategories { get; set; } = [];

    public List<LodgeListItem> Lodges { get; set; } = [];

    public List<MemberTypeDto> MemberTypes { get; set; } = [];

    public List<PaymentMethodTypeDto> PaymentMethodTypes { get; set; } = [];
}
