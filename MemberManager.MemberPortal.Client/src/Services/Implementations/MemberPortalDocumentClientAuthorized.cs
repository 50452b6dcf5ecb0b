/*
 * Requests the member portal document list from the "MemberPortalDocumentsAuthorized" route
 * through the base class's "ServerApi" named HTTP client and returns the deserialized list without
 * caching it.
 */
using MemberManager.Blazor.Shared.Services;
using MemberManager.Data.DataContracts.CMS;
using MemberManager.MemberPortal.Client.Services.Interfaces;

namespace MemberManager.MemberPortal.Client.Services.Implementations;

public class MemberPortalDocumentClientAuthorized : ServerApiClientBase, IMemberPortalDocumentClientAuthorized
{
    private const string BaseUrl = "MemberPortalDocumentsAuthorized";

    public MemberPortalDocumentClientAuthorized(IHttpClientFactory httpFactory) 
        : base(httpFactory, "ServerApi")
    {
    }

    /// <summary>
    /// Nothing is cached, so every call sends a new request to the server.
    /// </summary>
    public async Task<List<MemberPortalDocumentDto>> GetMemberPortalDocumentsAsync()
    {
        return await GetAsync<List<MemberPortalDocumentDto>>(BaseUrl);
    }
}
