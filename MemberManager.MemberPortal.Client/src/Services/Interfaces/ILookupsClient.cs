/*
 * Declares argument-free async reads of reference data, each returning an IList of DTOs or list
 * items. They cover trades, charges, companies, training vendors, positions, courses, job request
 * options, CMS categories, lodges, member types and payment methods.
 */
using MemberManager.Data.DataContracts.CMS;
using MemberManager.Data.DataContracts.Company;
using MemberManager.Data.DataContracts.Shared;

namespace MemberManager.MemberPortal.Client.Services.Interfaces;

public interface ILookupsClient
{
    Task<IList<TradeTypeDto>> GetTradeTypesAsync();

    /// <summary>
    /// LookupsExtensions.WhereVisibleOnMemberPortal can filter this result down to the
    /// classifications flagged for the portal.
    /// </summary>
    Task<IList<TradeClassificationTypeDto>> GetTradeTypeClassificationsAsync();

    Task<IList<TradeCertificationTypeDto>> GetTradeCertificationTypesAsync();

    Task<IList<ChargeItemTypeDto>> GetChargeItemTypesAsync();

    Task<IList<CompanyListItem>> GetCompaniesAsync();

    Task<IList<SafetyTrainingProviderListItem>> GetSafetyTrainingVendorsAsync();

    Task<IList<FieldPositionTypeDto>> GetFieldPositionTypesAsync();

    Task<IList<ShopPositionTypeDto>> GetShopPositionTypesAsync();

    Task<IList<CourseDto>> GetCoursesAsync();

    Task<IList<JobRequestOpenToTypeDto>> GetRequestOpenToTypesAsync();

    Task<IList<JobRequestShiftScheduleTypeDto>> GetShiftScheduleTypesAsync();

    Task<IList<JobRequestLivingSupportTypeDto>> GetLivingSupportTypesAsync();

    Task<IList<MemberPortalPageCategoryDto>> GetPageCategoriesAsync();

    Task<IList<MemberPortalDocumentCategoryDto>> GetDocumentCategoriesAsync();

    Task<IList<LodgeListItem>> GetLodgesAsync();

    Task<IList<MemberTypeDto>> GetMemberTypesAsync();

    Task<IList<PaymentMethodTypeDto>> GetPaymentMethodTypesAsync();

    /// <summary>
    /// Returns only a Task with no data, so callers can do nothing more than await its completion.
    /// </summary>
    Task PreCacheImportantLookupsAsync();
}
