/*
 * Loads the member portal configuration DTO with a single GET to the configuration route. It uses
 * the ServerApiAnonymous named client rather than the ServerApi one that the authorized clients
 * use.
 */
using MemberManager.Blazor.Shared.Services;
using MemberManager.Common.Configuration;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using static MemberManager.Blazor.Shared.Models.MemberManagerClientConstants;

namespace MemberManager.MemberPortal.Client.Services.Implementations
{
    public class ConfigurationClient(IHttpClientFactory httpFactory) : ServerApiClientBase(httpFactory, HttpClientNames.ServerApiAnonymous), IConfigurationClient
    {
        private const string BaseUrl = "configuration";

        public async Task<MemberPortalConfigurationDto> GetConfigurationAsync()
        {
            return await GetAsync<MemberPortalConfigurationDto>(BaseUrl);
        }
    }
}
