/*
 * Home page component that sets the page title and breadcrumb, then fetches the home-page
 * announcements. Authenticated users get them from the authorized client and everyone else from
 * the anonymous one. The fetch runs between the loading-active and loading-inactive calls, and
 * initial load is marked complete only after the list arrives.
 */
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Data.DataContracts.CMS;
using MemberManager.Data.DataContracts.Person;
using MemberManager.Data.DataContracts.Web;
using MemberManager.MemberPortal.Client.Pages.Person.PersonComponents;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using MudBlazor;
using System.Security.Claims;

namespace MemberManager.MemberPortal.Client.Pages
{
    public partial class Index :
        MemberPortalComponentBase
    {
        [Inject] public IAnnouncementsClientAnonymous AnnouncementsClientAnonymous { get; set; }
        [Inject] public IAnnouncementsClientAuthorized AnnouncementsClientAuthorized { get; set; }

        [CascadingParameter(Name = "MainLayout-CascadedRegistrant")] public RegistrantDto Registrant { get; set; }
        [CascadingParameter(Name = "MainLayout-CascadedPerson")] public PersonDto Person { get; set; }

        /// <summary>
        /// Starts as an empty list so the page can render before the fetch finishes, and is then
        /// replaced as a whole.
        /// </summary>
        private List<MemberPortalAnnouncementListItem> announcements = new List<MemberPortalAnnouncementListItem>();
        ClaimsPrincipal currentUser = null!;

        protected override async Task OnInitializedAsync()
        {
            currentUser = await GetCurrentUser();

            // Set first because the breadcrumb below reuses this title as its text.
            AppState.PageTitle = "Home";
            SetBreadcrumbs(new BreadcrumbItem(AppState.PageTitle, null, true));

            SetLoadingActive();

            // The user is read once at the start, so which client is used depends on the sign-in
            // state when the page starts.
            announcements = currentUser.Identity.IsAuthenticated
                ? await AnnouncementsClientAuthorized.GetAnnouncementsForHomePageAsync()
                : await AnnouncementsClientAnonymous.GetAnnouncementsForHomePageAsync();

            SetLoadingInactive();
            SetInitialLoadComplete();
        }
    }
}
