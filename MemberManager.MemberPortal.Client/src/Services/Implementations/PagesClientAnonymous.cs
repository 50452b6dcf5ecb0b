/*
 * Reads content pages through the client named ServerApiAnonymous by default: one call lists the
 * pages of a category, the other fetches one page inside a category. URLs follow
 * PagesAnonymous/category/{categoryId}/page/{pageId}, and the constructor lets a caller replace
 * the client name.
 */
using MemberManager.Blazor.Shared.Services;
using MemberManager.Data.DataContracts.CMS;
using MemberManager.MemberPortal.Client.Services.Interfaces;

namespace MemberManager.MemberPortal.Client.Services.Implementations
{
    public class PagesClientAnonymous : ServerApiClientBase, IPagesClientAnonymous
    {
        #region Constructor and Base Methods

        public PagesClientAnonymous(IHttpClientFactory httpFactory, string clientNameToCreate = "ServerApiAnonymous")
            : base(httpFactory, clientNameToCreate)
        { }

        #endregion Constructor and Base Methods

        #region Code

        private const string BaseUrl = "PagesAnonymous";
        private const string CategoryUrl = "category";
        private const string PageUrl = "page";

        public async Task<List<MemberPortalPageListItem>> GetPagesByCategoryIdAsync(int pageCategoryId)
        {
            return await GetAsync<List<MemberPortalPageListItem>>($"{BaseUrl}/{CategoryUrl}/{pageCategoryId}");
        }

        public async Task<MemberPortalPageListItem> GetPageAsync(int pageCategoryId, Guid pageId)
        {
            // The category id is part of the route as well as the page id; for example, category 3
            // and page id g give PagesAnonymous/category/3/page/g.
            return await GetAsync<MemberPortalPageListItem>($"{BaseUrl}/{CategoryUrl}/{pageCategoryId}/{PageUrl}/{pageId}");
        }

        #endregion Helper Methods
    }
}
