/*
 * Reads, submits and deletes job request bids, using the ServerApi named client by default.
 * Reading and submitting share the job-request-bids route, as GET and POST respectively, while
 * deletion targets the bare JobRequests route.
 */
using MemberManager.Blazor.Shared.Services;
using MemberManager.Data.DataContracts.Dispatch;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using static MemberManager.Blazor.Shared.Models.MemberManagerClientConstants;

namespace MemberManager.MemberPortal.Client.Services.Implementations;

public class JobRequestsClient : ServerApiClientBase, IJobRequestsClient
{
    private const string BaseUrl = "JobRequests";

    public JobRequestsClient(IHttpClientFactory httpFactory, string clientNameToCreate = HttpClientNames.ServerApi) : base(httpFactory, clientNameToCreate)
    {
    }

    public async Task<List<JobRequestBidDto>> GetJobRequestsBidsForPersonAsync()
    {
        return await GetAsync<List<JobRequestBidDto>>($"{BaseUrl}/job-request-bids");
    }

    public async Task PostJobRequestBidAsync(List<JobRequestBidDto> jobRequestBids)
    {
        // The whole list of bids is sent together in a single POST rather than one request per
        // bid.
        await PostAsync(jobRequestBids, $"{BaseUrl}/job-request-bids");
    }

    /// <summary>
    /// No identifier or body is sent, so the server alone decides which bids this DELETE removes.
    /// </summary>
    public async Task DeleteJobRequestBidsAsync()
    {
        await DeleteAsync(BaseUrl);
    }
}
