/*
 * Requests the member portal document list from the "MemberPortalDocumentsAnonymous" route through
 * the base class's "ServerApi" named HTTP client and returns the deserialized list without caching
 * it.
 */
using MemberManager.Blazor.Shared.Services;
using MemberManager.Data.DataContracts.CMS;
using MemberManager.MemberPortal.Client.Services.Interfaces;

namespace MemberManager.MemberPortal.Client.Services.Implementations;

public class MemberPortalDocumentClientAnonymous : ServerApiClientBase, IMemberPortalDocumentClientAnonymous
{
    private const string BaseUrl = "MemberPortalDocumentsAnonymous";

    public MemberPortalDocumentClientAnonymous(IHttpClientFactory httpFactory)
        :base(httpFactory, "ServerApi")
    {
    }

    /// <summary>
    /// Each call sends a new request to the server.
    /// </summary>
    public async Task<List<MemberPortalDocumentDto>> GetMemberPortalDocumentsAsync()
    {
        return await GetAsync<List<MemberPortalDocumentDto>>(BaseUrl);
    }
}
