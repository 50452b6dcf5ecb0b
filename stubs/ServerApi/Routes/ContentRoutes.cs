// Stand-in for the member portal's server: announcements, articles (pages) and documents
// (AnnouncementsClient*, PagesClient*, MemberPortalDocumentClientAuthorized), and the documents' files.

using MemberManager.Data.DataContracts.CMS;

namespace MemberManager.Stubs.ServerApi.Routes;

/// <summary>
/// The portal's shared content: the anonymous routes answer what everyone may see, the authorized
/// ones also what members may see; only published items inside their start and expiry dates.
/// </summary>
public static class ContentRoutes
{
    public static void MapContentRoutes(this IEndpointRouteBuilder app)
    {
        // Anonymous routes pass a null account, so IsShown keeps only items visible to everyone;
        // the home-page variants further keep announcements flagged IsShownOnHomePage.
        app.MapGet("AnnouncementsAnonymous", (ServerState state) => Announcements(state, null, false));
        app.MapGet("AnnouncementsAnonymous/home-page", (ServerState state) => Announcements(state, null, true));
        // Binding Account makes these routes answer 401 before the handler runs when the bearer
        // token is missing or its account is disabled.
        app.MapGet("AnnouncementsAuthorized", (ServerState state, Account account) => Announcements(state, account, false));
        app.MapGet("AnnouncementsAuthorized/home-page", (ServerState state, Account account) => Announcements(state, account, true));

        app.MapGet("PagesAnonymous/category/{categoryId:int}", (int categoryId, ServerState state) =>
            NewtonsoftJson.Ok(Pages(state, null, categoryId)));
        app.MapGet("PagesAuthorized/category/{categoryId:int}", (int categoryId, ServerState state, Account account) =>
            NewtonsoftJson.Ok(Pages(state, account, categoryId)));
        // The page is looked up only among its category's shown pages, so a page from another
        // category, unpublished, out of date or hidden from this caller answers 404 like an
        // unknown id.
        app.MapGet("PagesAnonymous/category/{categoryId:int}/page/{pageId:guid}", (int categoryId, Guid pageId, ServerState state) =>
            Page(Pages(state, null, categoryId), pageId));
        app.MapGet("PagesAuthorized/category/{categoryId:int}/page/{pageId:guid}", (int categoryId, Guid pageId, ServerState state, Account account) =>
            Page(Pages(state, account, categoryId), pageId));

        // Each document's link points at this server's own file route, whatever port it runs on.
        app.MapGet("MemberPortalDocumentsAuthorized", (HttpRequest request, ServerState state, Account account) =>
        {
            // Documents are filtered on publication and visibility only; as in IsShown, counting
            // as a member means the account has a Person record.
            var documents = state.Documents.Where(document => document.IsPublished && (document.IsVisibleToEveryone || (document.IsVisibleToMembers && account.Person is not null))).ToList();
            documents.ForEach(document => document.StorageProviderUrl = $"{request.Scheme}://{request.Host}/MemberPortalDocumentFiles/{document.MemberPortalDocumentId}");
            return NewtonsoftJson.Ok(documents);
        });
        // This route binds no Account, so it answers any caller that knows the id; an unknown id
        // answers 404 through the error middleware.
        app.MapGet("MemberPortalDocumentFiles/{documentId:guid}", (Guid documentId, ServerState state) =>
            state.Documents.SingleOrDefault(document => document.MemberPortalDocumentId == documentId) is { } document
                ? Results.File(document.DocumentData, document.DocumentType)
                : throw new ApiException(StatusCodes.Status404NotFound, "The document was not found."));
    }

    private static bool IsShown(CmsItemDtoBase item, Account? account)
    {
        var today = DateOnly.FromDateTime(DateTime.Today);
        // The negated comparisons let a date left null pass, since a comparison with null is
        // false. Hidden cases: an item starting tomorrow, or one whose expiry date was yesterday.
        // An item expiring today is still shown.
        return item.IsPublished && !(item.StartDate > today) && !(item.ExpiryDate < today)
            && (item.IsVisibleToEveryone || (item.IsVisibleToMembers && account?.Person is not null));
    }

    private static IResult Announcements(ServerState state, Account? account, bool homePageOnly) =>
        NewtonsoftJson.Ok(state.Announcements.Where(announcement => IsShown(announcement, account) && (!homePageOnly || announcement.IsShownOnHomePage)));

    private static IEnumerable<MemberPortalPageListItem> Pages(ServerState state, Account? account, int categoryId) =>
        state.Pages.Where(page => page.MemberPortalPageCategoryId == categoryId && IsShown(page, account));

    /// <summary>
    /// The lookup uses SingleOrDefault, so two pages sharing an id throw, which the error
    /// middleware answers as 500.
    /// </summary>
    private static IResult Page(IEnumerable<MemberPortalPageListItem> pages, Guid pageId) =>
        pages.SingleOrDefault(page => page.MemberPortalPageId == pageId) is { } page
            ? NewtonsoftJson.Ok(page)
            : throw new ApiException(StatusCodes.Status404NotFound, "The page was not found.");
}
