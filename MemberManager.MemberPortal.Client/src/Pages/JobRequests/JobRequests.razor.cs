using MemberManager.Common;
using MemberManager.MemberPortal.Client.Models.JobRequests;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;

namespace MemberManager.MemberPortal.Client.Pages.JobRequests;

[Route("/jobs")]
[AllowAnonymous]
public partial class JobRequests : MemberPortalComponentBase
{
    [Inject]
    private IJobRequestsClientAnonymous JobRequestsClientAnonymous { get; set; } = null!;

    private JobRequestBiddingStatusModel jobRequestBiddingStatusModel = null!;

    protected override async Task OnInitializedAsync()
    {
        // Anonymous visitors have no member info, so the null check lets them through; only
        // confirmed quality-control staff are sent home.
        if (AppState.PersonMemberInfo?.IsQualityControlPersonnel == true)
        {
            RedirectToHome();
            return;
        }

        // A confirmation in progress keeps its saved selection; otherwise every visit starts with
        // a fresh, empty page state. It is set before the first await, because the views below
        // render then and use it.
        if (AppState.JobsAvailablePageState == null || !AppState.JobsAvailablePageState.IsConfirmingSelectedJobRequests)
        {
            AppState.JobsAvailablePageState = new JobsAvailablePageStateModel();
        }

        // Placeholder title until the bidding status arrives.
        AppState.PageTitle = "Loading...";

        await DoLoadingWorkAsync(async () =>
        {
            jobRequestBiddingStatusModel = await JobRequestsClientAnonymous.GetJobRequestStatusAsync();
        });

        // When no bid date is set, the title falls back to today's local date in the same long
        // format.
        AppState.PageTitle = $"Jobs Available for {jobRequestBiddingStatusModel.CurrentBidForDate?.ToString("dddd, MMMM d, yyyy") ?? DateOnly.FromDateTime(DateTime.Now).ToString("dddd, MMMM d, yyyy")}";

        SetBreadcrumbs(
            new MudBlazor.BreadcrumbItem("Jobs Available", null, true)
            );

        SetInitialLoadComplete();
    }
}
