/*
 * Loads the data for the documents page. It sets the page title and breadcrumb, marks loading
 * active, fetches documents and document categories at the same time, then marks loading done and
 * the initial load complete. Documents come from the authorized client when the current user is
 * authenticated and from the anonymous client otherwise.
 */
using MemberManager.Blazor.Shared;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Data.DataContracts.CMS;
using MemberManager.Data.DataContracts.Events;
using MemberManager.Data.DataContracts.Shared;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Documents;

public class MemberPortalDocumentsViewBase : MemberPortalComponentBase
{
    /// <summary>
    /// Blazor sets [Inject] properties before OnInitializedAsync runs; null! only silences nullable
    /// warnings until then.
    /// </summary>
    [Inject]
    public IMemberPortalDocumentClientAnonymous MemberPortalDocumentClientAnonymous { get; set; } = null!;    
    [Inject]
    public IMemberPortalDocumentClientAuthorized MemberPortalDocumentClientAuthorized { get; set; } = null!;

    /// <summary>
    /// Both lists start empty so derived views can render before loading ends.
    /// </summary>
    protected List<MemberPortalDocumentDto> documents = new();
    protected IList<MemberPortalDocumentCategoryDto> documentCategories = new List<MemberPortalDocumentCategoryDto>();

    protected override async Task OnInitializedAsync()
    {        
        await base.OnInitializedAsync();

        AppState.PageTitle = "Documents";
        SetBreadcrumbs(new BreadcrumbItem(AppState.PageTitle, null, true));
        this.SetLoadingActive();
        // Task.WhenAll waits for both loads. If either throws, the exception surfaces here and the
        // calls below are skipped.
        await Task.WhenAll(LoadDocumentsAsync(), LoadLookupsAsync());
        this.SetLoadingInactive();
        this.SetInitialLoadComplete();
        
    }

    private async Task LoadDocumentsAsync()
    {
        var user = await GetCurrentUser();
        List<MemberPortalDocumentDto> documentList;
        if (user.Identity.IsAuthenticated)
        {
            documentList = await MemberPortalDocumentClientAuthorized.GetMemberPortalDocumentsAsync();
        }
        else
        {
            documentList = await MemberPortalDocumentClientAnonymous.GetMemberPortalDocumentsAsync();
        }
        documents = documentList.OrderBy(x => documentCategories.GetDocumentCategoryName(x.MemberPortalDocumentCategoryId)).ToList();

    }

    private async Task LoadLookupsAsync()
    {
        IList<MemberPortalDocumentCategoryDto> documentCategoryList = await LookupsClient.GetDocumentCategoriesAsync();
        documentCategories = documentCategoryList.OrderBy(x => documentCategoryList.GetDocumentCategoryName(x.MemberPortalDocumentCategoryId)).ToList();
    }
}
