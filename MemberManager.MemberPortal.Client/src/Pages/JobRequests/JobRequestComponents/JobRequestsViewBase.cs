/*
 * Loads the job requests a member can bid on and tracks which ones they select. On startup it
 * fetches lookups, job requests and bidding status in parallel, then pre-selects any request the
 * person has already bid on. It keeps the full list and the displayed list in AppState, so
 * returning to the page restores the filter and selections instead of rebuilding them. Filtering
 * replaces the displayed list, and toggling a request writes back to AppState. Confirming stores
 * the selected requests and navigates to the confirmation page. Cancelling deletes the bids,
 * refreshes member info, clears the page state and reloads.
 */
using System.Security.Claims;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Common;
using MemberManager.Data.DataContracts.Dispatch;
using MemberManager.Data.DataContracts.Shared;
using MemberManager.Data.DataContracts.Person;
using MemberManager.MemberPortal.Client.Models.JobRequests;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.JobRequests.JobRequestComponents;

public class JobRequestsViewBase : MemberPortalComponentBase
{
    [Inject]
    private IJobRequestsClient JobRequestsClient { get; set; } = null!;
    [Inject]
    private IJobRequestsClientAnonymous JobRequestsClientAnonymous { get; set; } = null!;

    /// <summary>
    /// Set once during initialization; the null-coalescing assignment keeps a value that is already
    /// present.
    /// </summary>
    private ClaimsPrincipal currentUser = null!;
    /// <summary>
    /// Stays null when there is no person, because LoadJobRequestStatusAsync returns before
    /// fetching it.
    /// </summary>
    private MemberPortalPersonOutOfWorkListStatusModel? personOutOfWorkListStatus;
    protected MemberManager.Data.DataContracts.Dispatch.AvailableJobRequestModel availableJobRequest = new();
    protected List<JobRequestBidModel> allJobRequests = [];
    protected List<JobRequestBidModel> displayedJobRequests = [];
    protected IList<FieldPositionTypeDto> fieldPositionTypes = [];
    protected IList<JobRequestLivingSupportTypeDto> jobRequestLivingSupportTypes = [];
    protected IList<JobRequestOpenToTypeDto> jobRequestOpenToTypes = [];
    protected IList<JobRequestShiftScheduleTypeDto> jobRequestShiftScheduleTypes = [];
    protected JobRequestBiddingStatusModel JobRequestBiddingStatusModel { get; private set; } = null!;

    /// <summary>
    /// Each status check compares with false, so a null identity, bidding status or out-of-work
    /// status does not disable selection; only an explicit false does. A missing AppState.Person
    /// always disables it.
    /// </summary>
    protected bool DisableJobSelection =>
       currentUser?.Identity?.IsAuthenticated == false
       || AppState.Person == null
       || JobRequestBiddingStatusModel?.IsBiddingWindowOpen == false
       || personOutOfWorkListStatus?.IsRegisteredOnOutOfWorkList == false
       || !AppState.FeatureConfiguration.IsDispatchingEnabled;

    /// <summary>
    /// Cancelling also needs a recorded post-in time and is blocked while a load is running.
    /// </summary>
    protected bool IsCancelBidsDisabled => IsLoading
         || JobRequestBiddingStatusModel?.IsBiddingWindowOpen == false
         || AppState.Person?.MemberInfo.LastPostInTime == null
         || !AppState.FeatureConfiguration.IsDispatchingEnabled;
    protected bool IsShowingAnyDetails => displayedJobRequests.Any(x => x.IsShowingDetails);

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        AppState.PageTitle = "Jobs Available";

        SetBreadcrumbs(new BreadcrumbItem($"{AppState.PageTitle}", null, true));

        currentUser ??= await GetCurrentUser();

        SetLoadingActive();
        // The three loads run concurrently and write separate fields, so the order in which they
        // finish does not matter.
        await Task.WhenAll(
            LoadLookupsAsync(),
            LoadJobRequestsAsync(),
            LoadJobRequestStatusAsync()
            );
        SetLoadingInactive();
        SetInitialLoadComplete();
    }

    private async Task LoadJobRequestsAsync()
    {
        // Fetched even when the lists are restored from state, so availableJobRequest always
        // reflects the latest response.
        availableJobRequest = await JobRequestsClientAnonymous.GetJobRequestsAsync();

        // Restored lists keep the member's earlier filter and selections.
        // CancelJobRequestBidsAsync clears this state so that the fresh path below runs.
        if (AppState.JobsAvailablePageState?.AllJobRequests != null)
        {
            // load from existing state
            displayedJobRequests = AppState.JobsAvailablePageState.DisplayedJobRequests.ToList();
            allJobRequests = AppState.JobsAvailablePageState.AllJobRequests.ToList();

            return;
        }

        allJobRequests = availableJobRequest.JobRequests.Select(x => new JobRequestBidModel(x)).ToList();
        // The same objects as the full list, so a selection made in the displayed list outlasts a
        // filter.
        displayedJobRequests = allJobRequests.ToList();

        // Visitors without a person get an empty list, so nothing is pre-selected.
        var existingBidsTask = AppState.Person != null ? JobRequestsClient.GetJobRequestsBidsForPersonAsync() : Task.FromResult(new List<MemberManager.Data.DataContracts.Dispatch.JobRequestBidDto>());

        await existingBidsTask;
        var existingBids = existingBidsTask.Result;

        SelectJobRequestsBasedOnExistingBids(existingBids);
        SetAppStateJobsAvailablePageStateAllJobRequests();
        SetAppStateJobsAvailablePageStateDisplayedJobRequests();
    }

    private async Task LoadLookupsAsync()
    {
        var fieldPositionTypesTask = LookupsClient.GetFieldPositionTypesAsync();
        var jobRequestOpenToTypesTask = LookupsClient.GetRequestOpenToTypesAsync();
        var jobRequestLivingSupportTypesTask = LookupsClient.GetLivingSupportTypesAsync();
        var jobRequestShiftScheduleTypesTask = LookupsClient.GetShiftScheduleTypesAsync();

        await Task.WhenAll(fieldPositionTypesTask,
            jobRequestOpenToTypesTask,
            jobRequestLivingSupportTypesTask,
            jobRequestShiftScheduleTypesTask);

        fieldPositionTypes = fieldPositionTypesTask.Result;
        jobRequestOpenToTypes = jobRequestOpenToTypesTask.Result;
        jobRequestLivingSupportTypes = jobRequestLivingSupportTypesTask.Result;
        jobRequestShiftScheduleTypes = jobRequestShiftScheduleTypesTask.Result;
    }

    private async Task LoadJobRequestStatusAsync()
    {
        JobRequestBiddingStatusModel = await JobRequestsClientAnonymous.GetJobRequestStatusAsync();

        if (AppState.Person == null)
        {
            return;
        }

        personOutOfWorkListStatus = await PersonClient.GetOutOfWorkListStatusAsync();

        StateHasChanged();
    }

    private async Task LoadMemberInfoAsync()
    {
        AppState.PersonMemberInfo = await PersonClient.GetMemberInfoAsync();
    }

    private void SelectJobRequestsBasedOnExistingBids(List<JobRequestBidDto> existingBids)
    {
        // A null or empty bid list leaves every IsSelected value as it was constructed.
        if (existingBids == null || existingBids.Count == 0)
        {
            return;
        }

        var existingBidJobRequestIds = existingBids.Select(bid => bid.JobRequestId).ToList();

        // Both lists are updated. At load they hold the same objects, so each item is simply set
        // twice to the same value.
        displayedJobRequests.ForEach(x => x.IsSelected = existingBidJobRequestIds.Contains(x.AvailableJobListItem.JobRequestId));
        allJobRequests.ForEach(x => x.IsSelected = existingBidJobRequestIds.Contains(x.AvailableJobListItem.JobRequestId));
    }

    private void SetAppStateJobsAvailablePageStateAllJobRequests()
    {
        // Only the list is copied; the item objects are still shared, so later selection changes
        // on items also show through AppState.
        AppState.JobsAvailablePageState.AllJobRequests = allJobRequests.ToList();
    }

    private void SetAppStateJobsAvailablePageStateDisplayedJobRequests()
    {
        AppState.JobsAvailablePageState.DisplayedJobRequests = displayedJobRequests.ToList();
    }

    /// <summary>
    /// The caller's list is kept by reference and becomes the displayed list.
    /// </summary>
    protected void SetFilteredJobRequest(List<JobRequestBidModel> filteredJobRequestBids)
    {
        displayedJobRequests = filteredJobRequestBids;
        SetAppStateJobsAvailablePageStateDisplayedJobRequests();
    }

    protected void ViewJobDetails(JobRequestBidModel jobRequest)
    {
        jobRequest.ToggleShowDetails();
    }

    protected void ToggleAllJobDetails()
    {
        // If any request is showing details, all are hidden; if none are, all are shown. For
        // example, one open out of five gives newShowDetailsValue false, which closes all five.
        var newShowDetailsValue = !IsShowingAnyDetails;

        foreach (var jobRequestBid in displayedJobRequests)
        {
            jobRequestBid.ToggleShowDetails(newShowDetailsValue);
        }
    }

    protected void OnSelectedJobChanged(bool value, JobRequestBidModel jobRequestBid)
    {
        jobRequestBid.IsSelected = value;
        SetAppStateJobsAvailablePageStateDisplayedJobRequests();
    }

    protected void SaveAndNavigateToConfirmation()
    {
        // Only the displayed list is checked, so a selection hidden by the current filter does not
        // count.
        if (!displayedJobRequests.Any(jobRequest => jobRequest.IsSelected))
        {
            ToastService.ShowWarning("Select at least one Job Request to bid on.");
            return;
        }

        // Only selected requests that are currently displayed are passed to the confirmation page.
        AppState.JobsAvailablePageState.SelectedJobRequests = displayedJobRequests.Where(jobRequest => jobRequest.IsSelected).ToList();
        AppState.JobsAvailablePageState.IsConfirmingSelectedJobRequests = true;

        Navigation.NavigateTo("jobs-bid-confirmation");
    }

    protected async Task CancelJobRequestBidsAsync()
    {
        bool? result = await DialogService.Confirm("Cancel current bids?", "Are you sure you want to cancel your bids? This cannot be undone. New bids will need to be submitted if you want to post in.");
        // A dismissed dialog yields null, which is treated the same as declining.
        if (result != true)
        {
            return;
        }

        SetLoadingActive();
        await JobRequestsClient.DeleteJobRequestBidsAsync();
        await LoadMemberInfoAsync();
        // With AllJobRequests now null, LoadJobRequestsAsync takes the fetch path and re-reads
        // bids, so the selections reflect the cancellation.
        AppState.JobsAvailablePageState = new JobsAvailablePageStateModel(); // Force Reload from API
        await LoadJobRequestsAsync();
        SetLoadingInactive();

        // Shown only after the deletion and the reload have both completed.
        ToastService.ShowSuccess("Current bids cancelled successfully.");
    }
}
