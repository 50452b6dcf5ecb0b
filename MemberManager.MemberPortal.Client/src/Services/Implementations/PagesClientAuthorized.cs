/*
 * Reads content pages through the client named ServerApi by default: one call lists the pages of a
 * category, the other fetches one page inside a category. URLs follow
 * PagesAuthorized/category/{categoryId}/page/{pageId}, and the constructor lets a caller replace
 * the client name.
 */
using MemberManager.Blazor.Shared.Services;
using MemberManager.Data.DataContracts.CMS;
using MemberManager.MemberPortal.Client.Services.Interfaces;

namespace MemberManager.MemberPortal.Client.Services.Implementations
{
    public class PagesClientAuthorized : ServerApiClientBase, IPagesClientAuthorized
    {
        #region Constructor and Base Methods

        public PagesClientAuthorized(IHttpClientFactory httpFactory, string clientNameToCreate = "ServerApi")
            : base(httpFactory, clientNameToCreate)
        { }

        #endregion Constructor and Base Methods

        #region Code

        private const string BaseUrl = "PagesAuthorized";
        private const string CategoryUrl = "category";
        private const string PageUrl = "page";

        public async Task<List<MemberPortalPageListItem>> GetPagesByCategoryIdAsync(int pageCategoryId)
        {
            return await GetAsync<List<MemberPortalPageListItem>>($"{BaseUrl}/{CategoryUrl}/{pageCategoryId}");
        }

        public async Task<MemberPortalPageListItem> GetPageAsync(int pageCategoryId, Guid pageId)
        {
            // The category id is part of the route as well as the page id; for example, category 3
            // and page id g give PagesAuthorized/category/3/page/g.
            return await GetAsync<MemberPortalPageListItem>($"{BaseUrl}/{CategoryUrl}/{pageCategoryId}/{PageUrl}/{pageId}");
        }

        #endregion Helper Methods
    }
}
