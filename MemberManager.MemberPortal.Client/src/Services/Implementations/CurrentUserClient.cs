/*
 * Sends a password change for the current user as a PATCH to currentuser/change-password. The same
 * ChangePasswordModel type serves as both the request body and the returned result.
 */
using MemberManager.Blazor.Shared.Services;
using MemberManager.Data.DataContracts;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using static MemberManager.Blazor.Shared.Models.MemberManagerClientConstants;

namespace MemberManager.MemberPortal.Client.Services.Implementations;

public class CurrentUserClient : ServerApiClientBase, ICurrentUserClient
{
    private const string BaseUrl = "currentuser";

    /// <summary>
    /// Defaults to the ServerApi named client, and a caller constructing this directly may pass
    /// another client name.
    /// </summary>
    public CurrentUserClient(IHttpClientFactory httpFactory, string clientNameToCreate = HttpClientNames.ServerApi) : base(httpFactory, clientNameToCreate)
    {
    }

    public async Task<ChangePasswordModel> UpdateCurrentUserPasswordAsync(ChangePasswordModel model)
    {
        return await PatchAsync<ChangePasswordModel, ChangePasswordModel>(model, $"{BaseUrl}/change-password");
    }
}
