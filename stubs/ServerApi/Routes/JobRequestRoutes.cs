// Stand-in for the member portal's server: today's job requests, the member's bids on them and
// the member's dispatches (JobRequestsClientAnonymous, JobRequestsClient, PersonClient).

using MemberManager.Data.DataContracts.Dispatch;

namespace MemberManager.Stubs.ServerApi.Routes;

/// <summary>
/// <c>GET JobRequestsAnonymous</c> and <c>…/bidding-status</c> for anyone; the account's bids
/// (<c>GET</c>/<c>POST JobRequests/job-request-bids</c>, <c>DELETE JobRequests</c>) and its
/// <c>person/job-history</c>.
/// </summary>
public static class JobRequestRoutes
{
    public static void MapJobRequestRoutes(this IEndpointRouteBuilder app)
    {
        app.MapGet("JobRequestsAnonymous", (ServerState state) => NewtonsoftJson.Ok(state.JobRequests));
        app.MapGet("JobRequestsAnonymous/bidding-status", (ServerState state) => NewtonsoftJson.Ok(state.BiddingStatus));

        app.MapGet("JobRequests/job-request-bids", (Account account) => NewtonsoftJson.Ok(account.JobRequestBids));

        // A new submission replaces the member's bids and records the post-in time.
        app.MapPost("JobRequests/job-request-bids", async (Account account, HttpRequest request) =>
        {
            var bids = await NewtonsoftJson.ReadAsync<List<JobRequestBidDto>>(request);
            var now = DateTimeOffset.Now;
            bids.ForEach(bid => (bid.JobRequestBidId, bid.CreatedOn, bid.CreatedBy) = (Guid.NewGuid(), now, account.Name));
            account.JobRequestBids = bids;
            account.Person!.MemberInfo.LastPostInTime = now;
            return Results.NoContent();
        });

        app.MapDelete("JobRequests", (Account account) =>
        {
            account.JobRequestBids = [];
            account.Person!.MemberInfo.LastPostInTime = null;
            return Results.NoContent();
        });

        app.MapGet("person/job-history", (Account account) => NewtonsoftJson.Ok(account.JobHistory));
    }
}
