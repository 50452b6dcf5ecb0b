/*
 * Loads one portal page and the page category lookup at the same time. The authorized or anonymous
 * pages client is chosen by whether the current user is authenticated. When a page comes back, its
 * revision title becomes the page title and a two-level breadcrumb is built.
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
    [Route("/article/category/{pageCategoryId:int}/page/{pageId:guid}")]
    public partial class ArticleDetails : MemberPortalComponentBase
    {
        private string? pageCategoryName;
        private MemberPortalPageListItem? currentPage;
        private IList<MemberPortalPageCategoryDto>? pageCategories = new List<MemberPortalPageCategoryDto>();
        [Parameter]
        public int PageCategoryId { get; set; }
        [Parameter]
        public Guid PageId {  get; set; }
        [Inject]
        public IPagesClientAnonymous? PagesClientAnonymous { get; set; }
        [Inject]
      
        public IPagesClientAuthorized? PagesClientAuthorized { get; set; }


        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();

            ClaimsPrincipal? currentUser = await GetCurrentUser();
          

            SetLoadingActive();

            var pageCategoryTask = LookupsClient.GetPageCategoriesAsync();
            
            // Authenticated users are served by the authorized client and everyone else by the
            // anonymous one, both with the route's category and page ids.
            var pageTask = currentUser.Identity!.IsAuthenticated
                ? PagesClientAuthorized!.GetPageAsync(PageCategoryId, PageId)
                : PagesClientAnonymous!.GetPageAsync(PageCategoryId, PageId);

            // Both requests run concurrently, so reading Result afterwards does not block because
            // both tasks have already completed.
            await Task.WhenAll(pageCategoryTask, pageTask);

            pageCategories = pageCategoryTask.Result;

      
            currentPage = pageTask.Result;


            if (currentPage != null)
            {
                // SingleOrDefault gives null when no category matches, leaving the name null, and
                // throws if two categories share the id.
                pageCategoryName = pageCategories.SingleOrDefault(x => x.MemberPortalPageCategoryId == currentPage?.MemberPortalPageCategoryId)?.Description;

                AppState.PageTitle = currentPage.CurrentRevision!.ContentTitle;
                // The category crumb links to that category's list, e.g. category 3 gives
                // articles/3, and the title crumb is disabled as the current item.
                SetBreadcrumbs(new BreadcrumbItem(pageCategoryName,$"articles/{currentPage.MemberPortalPageCategoryId}"),
                                new BreadcrumbItem(currentPage?.CurrentRevision?.ContentTitle, null, true));
            }


            SetLoadingInactive();
        }
    }
}
