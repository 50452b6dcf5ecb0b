/*
 * Lists the portal pages in one category, fetched together with the page category lookup. The
 * authorized or anonymous client is chosen by the user's authentication state. A placeholder
 * breadcrumb is shown first and replaced once the category name is resolved.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;
using System.Security.Claims;
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Data.DataContracts.CMS;
using MemberManager.MemberPortal.Client.Shared;
using MemberManager.Data.DataContracts.Shared;
using MemberManager.MemberPortal.Client.Services.Interfaces;

namespace MemberManager.MemberPortal.Client.Pages.Articles
{
    [Route("/articles/{pageCategoryId:int}")]
    public partial class Articles : MemberPortalComponentBase
    {
        private string pageCategoryName = "Loading...";
        private List<MemberPortalPageListItem> pages = new();
        private IList<MemberPortalPageCategoryDto>? pageCategories = new List<MemberPortalPageCategoryDto>();
        [Parameter]
        public int PageCategoryId { get; set; }
        [Inject]
        public IPagesClientAnonymous? PagesClientAnonymous { get; set; }
        [Inject]
        public IPagesClientAuthorized? PagesClientAuthorized { get; set; }


        protected override async Task OnInitializedAsync()
        {
            // This runs before the first await, so the first render already shows the placeholder
            // name.
            SetBreadcrumbs(new BreadcrumbItem(pageCategoryName, null, true));

            ClaimsPrincipal? currentUser = await GetCurrentUser();

            AppState.PageTitle = "Articles";
            SetLoadingActive();

            var pageCategoryTask = LookupsClient.GetPageCategoriesAsync();

            // A null Identity counts as anonymous here.
            var pagesTask = currentUser.Identity?.IsAuthenticated == true
                ? PagesClientAuthorized!.GetPagesByCategoryIdAsync(PageCategoryId)
                : PagesClientAnonymous!.GetPagesByCategoryIdAsync(PageCategoryId);
            
            await Task.WhenAll(pageCategoryTask, pagesTask);

            pageCategories = pageCategoryTask.Result;

            pages = pagesTask.Result;
            
            // The name falls back to "Unknown Category" when the route id is missing from the
            // lookup, e.g. id 99.
            pageCategoryName = pageCategories.SingleOrDefault(x => x.MemberPortalPageCategoryId == PageCategoryId)?.Description ?? "Unknown Category";
            
            SetLoadingInactive();
            // The crumb took a copy of the string reference, so it must be rebuilt to show the new
            // name.
            SetBreadcrumbs(new BreadcrumbItem(pageCategoryName, null, true));
            SetInitialLoadComplete();
        }
    }
}
