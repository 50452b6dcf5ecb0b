/*
 * Fetches the available job requests and the bidding status, each as one model and with no
 * arguments.
 */
using MemberManager.Common;
using MemberManager.Data.DataContracts.Dispatch;

namespace MemberManager.MemberPortal.Client.Services.Interfaces;

public interface IJobRequestsClientAnonymous
{
    Task<AvailableJobRequestModel> GetJobRequestsAsync();

    Task<JobRequestBiddingStatusModel> GetJobRequestStatusAsync();
}
