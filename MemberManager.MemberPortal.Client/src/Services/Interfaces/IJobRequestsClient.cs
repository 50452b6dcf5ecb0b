/*
 * Reads job request bids, posts them as a list and deletes them; no method takes a person or bid
 * identifier.
 */
using MemberManager.Data.DataContracts.Dispatch;

namespace MemberManager.MemberPortal.Client.Services.Interfaces;

public interface IJobRequestsClient
{
    Task<List<JobRequestBidDto>> GetJobRequestsBidsForPersonAsync();
    
    Task PostJobRequestBidAsync(List<JobRequestBidDto> jobRequestBid);

    Task DeleteJobRequestBidsAsync();
}
