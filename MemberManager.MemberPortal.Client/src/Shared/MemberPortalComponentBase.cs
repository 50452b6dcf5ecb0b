/*
 * Shared base for member portal pages. It injects the portal's state container, data clients and
 * lookup services, and it receives the main layout's registrant and person loading flags as named
 * cascading values. Its helpers write breadcrumbs and the page title into that shared state, copy
 * an uploaded browser file into a stored document, build the error content for an error boundary,
 * and navigate back to the home page.
 */
using BlazorApplicationInsights.Interfaces;
using MemberManager.Blazor.Shared.Components;
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Blazor.Shared.Services.Interfaces;
using MemberManager.Common;
using MemberManager.Common.Services.Interfaces;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Shared
{
    public abstract class MemberPortalComponentBase : MemberManagerAuthenticatedComponentBase
    {
        #region Parameter/Injections

        [Inject]
        protected IApplicationInsights ApplicationInsights { get; set; } = null!;

        [Inject]
        protected IMemberPortalApplicationStateContainer AppState { get; set; } = null!;

        [Inject]
        protected IRegistrantClient RegistrantClient { get; set; } = null!;

        [Inject]
        protected ICountryService CountryService { get; set; } = null!;

        [Inject]
        protected IRegionService RegionService { get; set; } = null!;

        [Inject]
        protected ILookupsClient LookupsClient { get; set; } = null!;

        [Inject]
        protected IPersonClient PersonClient { get; set; } = null!;

        [Inject]
        protected IStoredDocumentDownloadService StoredDocumentDownloadService { get; set; } = null!;

        /// <summary>
        /// These names must match the names the main layout cascades under. If they don't match,
        /// the flags stay false and nothing throws.
        /// </summary>
        [CascadingParameter(Name = "MainLayout-RegistrantIsLoading")]
        public bool IsGlobalRegistrantLoading { get; set; }

        [CascadingParameter(Name = "MainLayout-PersonIsLoading")]
        public bool IsGlobalPersonLoading { get; set; }

        #endregion Parameter/Injections

        #region Variables/Properties

        /// <summary>
        /// 3 * 1024 * 1024 = 3,145,728 bytes. This is passed to OpenReadStream below, which throws
        /// when a larger file is read.
        /// </summary>
        public const long MaximumFileSize = 3 * 1024 * 1024;

        /// <summary>
        /// Covers PDF plus six image MIME types, and both the jpg and jpeg spellings are listed.
        /// </summary>
        protected readonly string[] AcceptedFileMimeTypes =
            [
                // documents
                "application/pdf",
                // images
                "image/png",
                "image/jpg",
                "image/jpeg",
                "image/bmp",
                "image/gif",
                "image/tiff"
            ];

        #endregion Variables/Properties

        #region Methods

        protected void SetBreadcrumbs(params BreadcrumbItem[] items)
        {
            // Calling this with no items stores an empty list, while passing an explicit null
            // array stores null through the null-conditional.
            AppState.Breadcrumbs = items?.ToList();
        }

        protected void SetPageTitle(string pageTitle)
        {
            // Rejects a null, empty or whitespace title with an ArgumentException before the
            // shared state is touched.
            ArgumentException.ThrowIfNullOrWhiteSpace(pageTitle);
            AppState.PageTitle = pageTitle;
        }

        protected async Task PopulateDocumentDataFromBrowserFileAsync(IBrowserFile browserFile, StoredDocumentDto storedDocument)
        {
            // A null file leaves storedDocument unchanged. Otherwise storedDocument must be
            // non-null, because its fields are assigned below.
            if (browserFile is null)
            {
                return;
            }
            // Reading past MaximumFileSize throws, so an oversized upload fails here before any
            // field of storedDocument is set.
            using var fileStream = browserFile.OpenReadStream(MaximumFileSize);
            using var memoryStream = new MemoryStream();
            await fileStream.CopyToAsync(memoryStream);
            storedDocument.DocumentData = memoryStream.ToArray();
            storedDocument.DocumentFileName = browserFile.Name;
            // The document type is derived from the file name's extension lookup, not from the
            // content type the browser reports.
            storedDocument.DocumentType = DocumentTypeLookup.GetDocumentTypeFromFileName(browserFile.Name);
            // Triggers a re-render so the component shows the newly loaded file name and type.
            StateHasChanged();

            return;
        }

        /// <summary>
        /// Error content for a component's ErrorBoundary: the unhandled error display, whose
        /// recover action clears the error and the loading state.
        /// </summary>
        protected RenderFragment RenderErrorContent(Exception exception) => builder =>
        {
            builder.OpenComponent<UnhandledErrorDisplay>(0);
            builder.AddComponentParameter(1, "Exception", exception);
            // Components derived from the modal base get the modal form of the error display.
            builder.AddComponentParameter(2, "IsModal", this is MemberPortalModalComponentBase);
            builder.AddComponentParameter(3, "RecoveryAction", (Action)RecoverFromError);
            builder.CloseComponent();
        };

        protected void RedirectToHome()
        {
            // forceLoad false keeps the navigation client-side, and replace true overwrites the
            // current history entry, so Back does not return to the page that redirected.
            Navigation.NavigateTo("Home", false, true);
        }

        #endregion Methods
    }
}
