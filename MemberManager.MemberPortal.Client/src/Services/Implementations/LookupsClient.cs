/*
 * Fetches reference lists from the server's lookups routes and keeps each one in an in-memory
 * dictionary for as long as this instance lives. Every public getter follows the same path: it
 * builds a key from its element type's name and asks GetItemsFromCache. If that returns items, the
 * getter returns them; otherwise it sends a GET request, tries to store the result and returns it.
 * Entries are only ever added, never cleared or replaced. PreCacheImportantLookupsAsync starts
 * four of the getters at once through Task.WhenAll, so their lists are already cached when pages
 * ask for them.
 */
using MemberManager.Blazor.Shared.Services;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using System.Collections.Concurrent;
using MemberManager.Data.DataContracts.Shared;
using MemberManager.Data.DataContracts.Person;
using MemberManager.Data.DataContracts.Company;
using MemberManager.Data.DataContracts.CMS;

namespace MemberManager.MemberPortal.Client.Services.Implementations;

/// <summary>
/// Callers receive the same list instance that sits in the cache, so a caller that changes a
/// returned list also changes what later callers get.
/// </summary>
public class LookupsClient : ServerApiClientBase, ILookupsClient
{
    /// <summary>
    /// Route prefix for every request; each getter appends its own segment, e.g. GetTradeTypesAsync
    /// requests "lookups/trades".
    /// </summary>
    private const string BaseUrl = "lookups";
    /// <summary>
    /// Maps a DTO type name to the list fetched for it. Values are stored as object and cast back
    /// in GetItemsFromCache, so a key must only ever hold one element type. ConcurrentDictionary
    /// lets overlapping getter calls, such as the four started together by
    /// PreCacheImportantLookupsAsync, read and add at the same time.
    /// </summary>
    private readonly ConcurrentDictionary<string, object> cachedItems;
    private readonly ILogger<LookupsClient> logger;

    /// <summary>
    /// The factory and the named client "ServerApiAnonymous" go to the base class, which sends the
    /// GET requests; the cache starts empty.
    /// </summary>
    public LookupsClient(IHttpClientFactory httpFactory,
        ILogger<LookupsClient> logger)
        : base(httpFactory, "ServerApiAnonymous")
    {
        // Fails at construction on a null logger, because every cache-write catch block below logs
        // through it.
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        cachedItems = new ConcurrentDictionary<string, object>();
    }

    #region Lists of items

    /// <summary>
    /// Template for every getter that follows: check the cache, fetch on a miss, try to store,
    /// return the fetched list.
    /// </summary>
    public async Task<IList<TradeTypeDto>> GetTradeTypesAsync()
    {
        // nameof yields the plain type name "TradeTypeDto" as the cache key. A new getter needs a
        // key that no other getter uses with a different element type, or the cast in
        // GetItemsFromCache throws.
        var key = nameof(TradeTypeDto);
        // This local shadows the field of the same name, which is why the store below has to go
        // through this.cachedItems.
        var cachedItems = GetItemsFromCache<TradeTypeDto>(key);
        // An empty list counts as a miss whether nothing was stored or the server returned no
        // items; in the second case the server is asked again on every call.
        if (cachedItems.Any())
            return cachedItems;

        // If the request throws, the exception reaches the caller and nothing is added to the
        // cache for this call.
        var results = await GetAsync<List<TradeTypeDto>>($"{BaseUrl}/trades");

        try
        {
            // TryAdd returns false instead of throwing when the key already exists, e.g. when two
            // calls both missed and both fetched. The first stored list stays in the cache, and
            // this call still returns its own fetched list.
            this.cachedItems.TryAdd(key, results);
        }
        catch (Exception ex)
        {
            // A failure while caching is only logged, so the caller still receives the fetched
            // list.
            logger.LogWarning(ex, "An error occurred while trying to save the Trade lookups in the cache");
        }

        return results;
    }

    public async Task<IList<TradeClassificationTypeDto>> GetTradeTypeClassificationsAsync()
    {
        var key = nameof(TradeClassificationTypeDto);
        var cachedItems = GetItemsFromCache<TradeClassificationTypeDto>(key);
        if (cachedItems.Any())
            return cachedItems;

        var results = await GetAsync<List<TradeClassificationTypeDto>>($"{BaseUrl}/trade-classifications");

        try
        {
            this.cachedItems.TryAdd(key, results);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "An error occurred while trying to save the Trade Classification lookups in the cache");
        }

        return results;
    }

    public async Task<IList<TradeCertificationTypeDto>> GetTradeCertificationTypesAsync()
    {
        var key = nameof(TradeCertificationTypeDto);
        var cachedItems = GetItemsFromCache<TradeCertificationTypeDto>(key);
        if (cachedItems.Any())
            return cachedItems;

        var results = await GetAsync<List<TradeCertificationTypeDto>>($"{BaseUrl}/trade-certification-types");

        try
        {
            this.cachedItems.TryAdd(key, results);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "An error occurred while trying to save the Trade Certification Types lookups in the cache");
        }

        return results;
    }

    public async Task<IList<ChargeItemTypeDto>> GetChargeItemTypesAsync()
    {
        var key = nameof(ChargeItemTypeDto);
        var cachedItems = GetItemsFromCache<ChargeItemTypeDto>(key);
        if (cachedItems.Any())
            return cachedItems;

        var results = await GetAsync<List<ChargeItemTypeDto>>($"{BaseUrl}/charge-item-types");

        try
        {
            this.cachedItems.TryAdd(key, results);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "An error occurred while trying to save the Charge Item Type lookups in the cache");
        }

        return results;
    }

    /// <summary>
    /// Like every other lookup here, the company list is fetched once and then served from the
    /// cache, so server-side changes are not seen by this instance after a non-empty list is
    /// stored.
    /// </summary>
    public async Task<IList<CompanyListItem>> GetCompaniesAsync()
    {
        var key = nameof(CompanyListItem);
        var cachedItems = GetItemsFromCache<CompanyListItem>(key);
        if (cachedItems.Any())
            return cachedItems;

        var results = await GetAsync<List<CompanyListItem>>($"{BaseUrl}/companies");

        try
        {
            this.cachedItems.TryAdd(key, results);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "An error occurred while trying to save the Company List Item lookups in the cache");
        }

        return results;
    }

    public async Task<IList<SafetyTrainingProviderListItem>> GetSafetyTrainingVendorsAsync()
    {
        var key = nameof(SafetyTrainingProviderListItem);
        var cachedItems = GetItemsFromCache<SafetyTrainingProviderListItem>(key);
        if (cachedItems.Any())
            return cachedItems;

        var results = await GetAsync<List<SafetyTrainingProviderListItem>>($"{BaseUrl}/safety-training-vendors");

        try
        {
            this.cachedItems.TryAdd(key, results);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "An error occurred while trying to save the Safety Training Vendor List Item lookups in the cache");
        }

        return results;
    }

    /// <summary>
    /// One of the four lookups that PreCacheImportantLookupsAsync loads ahead of time; once that
    /// completes with a non-empty list, calls here return from the cache without a request.
    /// </summary>
    public async Task<IList<FieldPositionTypeDto>> GetFieldPositionTypesAsync()
    {
        var key = nameof(FieldPositionTypeDto);
        var cachedItems = GetItemsFromCache<FieldPositionTypeDto>(key);
        if (cachedItems.Any())
            return cachedItems;

        var results = await GetAsync<List<FieldPositionTypeDto>>($"{BaseUrl}/field-position-types");

        try
        {
            this.cachedItems.TryAdd(key, results);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "An error occurred while trying to save the Field Position Type lookups in the cache");
        }

        return results;
    }

    public async Task<IList<ShopPositionTypeDto>> GetShopPositionTypesAsync()
    {
        var key = nameof(ShopPositionTypeDto);
        var cachedItems = GetItemsFromCache<ShopPositionTypeDto>(key);
        if (cachedItems.Any())
            return cachedItems;

        var results = await GetAsync<List<ShopPositionTypeDto>>($"{BaseUrl}/shop-position-types");

        try
        {
            this.cachedItems.TryAdd(key, results);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "An error occurred while trying to save the Shop Position Type lookups in the cache");
        }

        return results;
    }

    public async Task<IList<CourseDto>> GetCoursesAsync()
    {
        var key = nameof(CourseDto);
        var cachedItems = GetItemsFromCache<CourseDto>(key);
        if (cachedItems.Any())
            return cachedItems;

        var results = await GetAsync<List<CourseDto>>($"{BaseUrl}/courses");

        try
        {
            this.cachedItems.TryAdd(key, results);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "An error occurred while trying to save the Course lookups in the cache");
        }

        return results;
    }

    /// <summary>
    /// Also loaded ahead of time by PreCacheImportantLookupsAsync.
    /// </summary>
    public async Task<IList<JobRequestOpenToTypeDto>> GetRequestOpenToTypesAsync()
    {
        var key = nameof(JobRequestOpenToTypeDto);
        var cachedItems = GetItemsFromCache<JobRequestOpenToTypeDto>(key);
        if (cachedItems.Any())
            return cachedItems;

        var results = await GetAsync<List<JobRequestOpenToTypeDto>>($"{BaseUrl}/request-open-to-types");

        try
        {
            this.cachedItems.TryAdd(key, results);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "An error occurred while trying to save the Job Request Open To Type lookups in the cache");
        }

        return results;
    }

    /// <summary>
    /// Also loaded ahead of time by PreCacheImportantLookupsAsync.
    /// </summary>
    public async Task<IList<JobRequestShiftScheduleTypeDto>> GetShiftScheduleTypesAsync()
    {
        var key = nameof(JobRequestShiftScheduleTypeDto);
        var cachedItems = GetItemsFromCache<JobRequestShiftScheduleTypeDto>(key);
        if (cachedItems.Any())
            return cachedItems;

        var results = await GetAsync<List<JobRequestShiftScheduleTypeDto>>($"{BaseUrl}/request-shift-schedule-types");

        try
        {
            this.cachedItems.TryAdd(key, results);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "An error occurred while trying to save the Job Request Shift Schedule Type lookups in the cache");
        }

        return results;
    }

    /// <summary>
    /// Also loaded ahead of time by PreCacheImportantLookupsAsync.
    /// </summary>
    public async Task<IList<JobRequestLivingSupportTypeDto>> GetLivingSupportTypesAsync()
    {
        var key = nameof(JobRequestLivingSupportTypeDto);
        var cachedItems = GetItemsFromCache<JobRequestLivingSupportTypeDto>(key);
        if (cachedItems.Any())
            return cachedItems;

        var results = await GetAsync<List<JobRequestLivingSupportTypeDto>>($"{BaseUrl}/request-living-support-types");

        try
        {
            this.cachedItems.TryAdd(key, results);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "An error occurred while trying to save the Job Request Living Support Type lookups in the cache");
        }

        return results;
    }

    public async Task<IList<MemberPortalPageCategoryDto>> GetPageCategoriesAsync()
    {
        var key = nameof(MemberPortalPageCategoryDto);
        var cachedItems = GetItemsFromCache<MemberPortalPageCategoryDto>(key);
        if (cachedItems.Any())
            return cachedItems;

        var results = await GetAsync<List<MemberPortalPageCategoryDto>>($"{BaseUrl}/page-categories");

        try
        {
            this.cachedItems.TryAdd(key, results);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "An error occurred while trying to save the Member Portal Page Category lookups in the cache");
        }

        return results;
    }

    public async Task<IList<MemberPortalDocumentCategoryDto>> GetDocumentCategoriesAsync()
    {
        var key = nameof(MemberPortalDocumentCategoryDto);
        var cachedItems = GetItemsFromCache<MemberPortalDocumentCategoryDto>(key);
        if (cachedItems.Any())
            return cachedItems;

        var results = await GetAsync<List<MemberPortalDocumentCategoryDto>>($"{BaseUrl}/document-categories");

        try
        {
            this.cachedItems.TryAdd(key, results);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "An error occurred while trying to save the Member Portal Document Category lookups in the cache");
        }

        return results;
    }

    public async Task<IList<LodgeListItem>> GetLodgesAsync()
    {
        var key = nameof(LodgeListItem);
        var cachedItems = GetItemsFromCache<LodgeListItem>(key);
        if (cachedItems.Any())
            return cachedItems;

        var results = await GetAsync<List<LodgeListItem>>($"{BaseUrl}/lodges");

        try
        {
            this.cachedItems.TryAdd(key, results);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "An error occurred while trying to save the Member Portal Lodge lookups in the cache");
        }

        return results;
    }

    public async Task<IList<MemberTypeDto>> GetMemberTypesAsync()
    {
        var key = nameof(MemberTypeDto);
        var cachedItems = GetItemsFromCache<MemberTypeDto>(key);
        if (cachedItems.Any())
            return cachedItems;

        var results = await GetAsync<List<MemberTypeDto>>($"{BaseUrl}/member-types");

        try
        {
            this.cachedItems.TryAdd(key, results);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "An error occurred while trying to save the Member Portal member types lookups in the cache");
        }

        return results;
    }

    public async Task<IList<PaymentMethodTypeDto>> GetPaymentMethodTypesAsync()
    {
        var key = nameof(PaymentMethodTypeDto);
        var cachedItems = GetItemsFromCache<PaymentMethodTypeDto>(key);
        if (cachedItems.Any())
            return cachedItems;

        var results = await GetAsync<List<PaymentMethodTypeDto>>($"{BaseUrl}/payment-method-types");

        try
        {
            this.cachedItems.TryAdd(key, results);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "An error occurred while trying to save the Member Portal payment method type lookups in the cache");
        }

        return results;
    }


    #endregion Lists of items

    #region Helper Methods..

    /// <summary>
    /// Precache important lookups..
    /// </summary>
    public async Task PreCacheImportantLookupsAsync()
    {
        //Kick off requests to look up data and we will cache them for later use..
        await Task.WhenAll(
        [
            GetFieldPositionTypesAsync(),
            GetRequestOpenToTypesAsync(),
            GetLivingSupportTypesAsync(),
            GetShiftScheduleTypesAsync(),
        ]);
    }

    /// <summary>
    /// Returns the stored list cast back to IList&lt;TData&gt;, or a new empty list when the key is
    /// absent. Callers therefore cannot tell a missing key from a stored empty list, and both lead
    /// to a fetch.
    /// </summary>
    private IList<TData> GetItemsFromCache<TData>(string cacheKey)
        where TData : class
    {
        // The cast throws InvalidCastException if the stored object is not a list of TData, which
        // the one-key-per-element-type rule in the getters is there to prevent.
        if (cachedItems.TryGetValue(cacheKey, out var cachedValue))
            return (IList<TData>)cachedValue;

        // A new empty list is made on each miss and is not stored.
        return new List<TData>();
    }

    #endregion Helper Methods..
}
