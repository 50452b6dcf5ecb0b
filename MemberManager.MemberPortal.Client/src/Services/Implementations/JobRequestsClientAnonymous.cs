/*
 * Reads job request data through the ServerApiAnonymous named client by default. It fetches the
 * available job requests from the JobRequestsAnonymous base route and the bidding status from its
 * bidding-status subroute.
 */
using MemberManager.Blazor.Shared.Services;
using MemberManager.Common;
using MemberManager.Data.DataContracts.Dispatch;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using static MemberManager.Blazor.Shared.Models.MemberManagerClientConstants;

namespace MemberManager.MemberPortal.Client.Services.Implementations;

public class JobRequestsClientAnonymous : ServerApiClientBase, IJobRequestsClientAnonymous
{
    private const string BaseUrl = "JobRequestsAnonymous";

    /// <summary>
    /// Unlike JobRequestsClient, this defaults to the anonymous client name, though a caller can
    /// still pass another one.
    /// </summary>
    public JobRequestsClientAnonymous(IHttpClientFactory httpFactory, string clientNameToCreate = HttpClientNames.ServerApiAnonymous) : base(httpFactory, clientNameToCreate)
    {
    }

    public async Task<AvailableJobRequestModel> GetJobRequestsAsync()
    {
        return await GetAsync<AvailableJobRequestModel>(BaseUrl);
    }

    public async Task<JobRequestBiddingStatusModel> GetJobRequestStatusAsync()
    {
        return await GetAsync<JobRequestBiddingStatusModel>($"{BaseUrl}/bidding-status");
    }
}
