using MemberManager.Data.DataContracts.Shared;

namespace MemberManager.MemberPortal.Client.Shared
{
    /// <summary>
    /// The drawer's links, each shown as its page gates it: signed in, registrant approved, not
    /// quality control staff, or a feature switched on. Re-renders whenever the app state changes,
    /// since the registration, person and configuration arrive after it first renders.
    /// </summary>
    public partial class NavMenu : MemberPortalComponentBase
    {
        private IList<MemberPortalPageCategoryDto> pageCategories = new List<MemberPortalPageCategoryDto>();

        private bool IsRegistrantApproved => AppState.Registration?.IsApproved == true;

        private bool IsQualityControlPersonnel => AppState.PersonMemberInfo?.IsQualityControlPersonnel == true;

        protected override async Task OnInitializedAsync()
        {
            AppState.OnChange += AppState_OnChange;

            pageCategories = await LookupsClient.GetPageCategoriesAsync();
        }

        private void AppState_OnChange(string propertyName) => InvokeAsync(StateHasChanged);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                AppState.OnChange -= AppState_OnChange;
            }

            base.Dispose(disposing);
        }
    }
}
