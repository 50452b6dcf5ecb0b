/*
 * Code-behind for a job request filter panel in the member portal. On initialization it restores
 * the saved query from app state and builds the dropdown option lists from the supplied job
 * requests. Each selection change, or a reset, updates the query, saves it back to app state,
 * re-filters the list and raises the callback with the result.
 */
using MemberManager.Data.DataContracts.SearchCriteria;
using MemberManager.MemberPortal.Client.Models.JobRequests;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.JobRequests.JobRequestComponents;

public partial class JobRequestFilter : MemberPortalComponentBase
{
    /// <summary>
    /// Current criteria. Replaced at startup by a clone of any query saved in app state, so earlier
    /// selections survive navigation.
    /// </summary>
    private JobRequestQueryModel jobRequestQuery = new();
    [Parameter] public List<JobRequestBidModel> JobRequests { get; set; }
    [Parameter] public EventCallback<List<JobRequestBidModel>> OnGetFilteredJobRequestBids { get; set; }
    /// <summary>
    /// The query is restored before the filters are built, and the loading flag wraps both.
    /// JobRequests must be non-null here or the LINQ calls throw.
    /// </summary>
    protected override void OnInitialized()
    {
        SetLoadingActive();
        LoadJobRequestQuery();
        LoadJobRequestFilters();
        SetLoadingInactive();
        SetInitialLoadComplete();
    }


    private void LoadJobRequestQuery()
    {
        if (AppState.JobsAvailablePageState.JobRequestQuery != null)
        {
            jobRequestQuery = AppState.JobsAvailablePageState.JobRequestQuery.Clone();
        }
    }

    private List<string> companyFilterList = new List<string>();
    private List<string> worksiteFilterList = new List<string>();
    private List<string> openToFilterList = new List<string>();
    private List<string> positionFilterList = new List<string>();
    /// <summary>
    /// Companies and worksites are de-duplicated by Id but project names. Two Ids that share one
    /// name therefore list that name twice.
    /// </summary>
    private void LoadJobRequestFilters()
    {
        companyFilterList = JobRequests
            .DistinctBy(x => x.AvailableJobListItem.CompanyId)
            .OrderBy(x => x.AvailableJobListItem.CompanyName)
            .Select(x => x.AvailableJobListItem.CompanyName)
            .ToList();

        worksiteFilterList = JobRequests
          .DistinctBy(x => x.AvailableJobListItem.WorksiteId)
          .OrderBy(x => x.AvailableJobListItem.WorksiteName)
          .Select(x => x.AvailableJobListItem.WorksiteName)
          .ToList();

        // DistinctBy runs before Where, so a blank or whitespace OpenTo value is kept as one group
        // and then dropped from the options.
        openToFilterList = JobRequests
          .DistinctBy(x => x.AvailableJobListItem.OpenTo)
          .Where(x => !string.IsNullOrWhiteSpace(x.AvailableJobListItem.OpenTo))
          .OrderBy(x => x.AvailableJobListItem.OpenTo)
          .Select(x => x.AvailableJobListItem.OpenTo)
          .ToList();

        // Flattens the manpower requirements of every job, so a position appears once even if
        // several jobs need it.
        positionFilterList = JobRequests
          .SelectMany(jr => jr.AvailableJobListItem.ManpowerRequirements)
          .DistinctBy(jr => jr.PositionName)
          .OrderBy(jr => jr.PositionName)
          .Select(jr => jr.PositionName)
          .ToList();
    }

    /// <summary>
    /// Each non-blank criterion adds its own Where, and the conditions combine with AND. With
    /// nothing selected, every item passes.
    /// </summary>
    private async Task FilterSearchResultsAsync()
    {
        IQueryable<JobRequestBidModel> jobRequestBids = JobRequests.AsQueryable();

        if (!string.IsNullOrWhiteSpace(jobRequestQuery.CompanyName))
        {
            jobRequestBids = jobRequestBids.Where(x => x.AvailableJobListItem.CompanyName == jobRequestQuery.CompanyName);
        }

        if (!string.IsNullOrWhiteSpace(jobRequestQuery.WorksiteName))
        {
            jobRequestBids = jobRequestBids.Where(x => x.AvailableJobListItem.WorksiteName == jobRequestQuery.WorksiteName);
        }

        if (!string.IsNullOrWhiteSpace(jobRequestQuery.RequestOpenToTypeName))
        {
            jobRequestBids = jobRequestBids.Where(x => x.AvailableJobListItem.OpenTo == jobRequestQuery.RequestOpenToTypeName);
        }

        // Unlike the exact matches above, position uses a case-sensitive substring match. "Welder"
        // therefore also matches "Welder Helper".
        if (!string.IsNullOrWhiteSpace(jobRequestQuery.PositionName))
        {
            jobRequestBids = jobRequestBids.Where(x => x.AvailableJobListItem.ManpowerRequirements.Any(c => c.PositionName.Contains(jobRequestQuery.PositionName)));
        }

        JobRequests = jobRequestBids.ToList();
        await OnGetFilteredJobRequestBids.InvokeAsync(JobRequests);
    }

    /// <summary>
    /// All selection handlers follow the same order: set one field, save the query to app state,
    /// then re-filter.
    /// </summary>
    private async Task OnSelectedEmployerChanged(string companyName)
    {
        jobRequestQuery.CompanyName = companyName;
        SetAppStateJobsSavePageStateJobRequestQuery();
        await FilterSearchResultsAsync();
    }
    private async Task OnSelectedWorkSiteChanged(string worksiteName)
    {
        jobRequestQuery.WorksiteName = worksiteName;
        SetAppStateJobsSavePageStateJobRequestQuery();
        await FilterSearchResultsAsync();
    }
    private async Task OnSelectedOpenToChanged(string selectedOpenTo)
    {
        jobRequestQuery.RequestOpenToTypeName = selectedOpenTo;
        SetAppStateJobsSavePageStateJobRequestQuery();
        await FilterSearchResultsAsync();
    }
    private async Task OnSelectedPositionNameChanged(string selectedPositionName)
    {
        jobRequestQuery.PositionName = selectedPositionName;
        SetAppStateJobsSavePageStateJobRequestQuery();
        await FilterSearchResultsAsync();
    }

    /// <summary>
    /// Clears the criteria via Reset and then runs the same save and filter steps.
    /// </summary>
    private async Task ResetSearchFilters()
    {
        jobRequestQuery.Reset();
        SetAppStateJobsSavePageStateJobRequestQuery();
        await FilterSearchResultsAsync();
    }

    

    /// <summary>
    /// Stores a Clone result rather than the field itself, so app state does not hold the
    /// component's live object.
    /// </summary>
    private void SetAppStateJobsSavePageStateJobRequestQuery()
    {
        AppState.JobsAvailablePageState.JobRequestQuery = jobRequestQuery.Clone();
    }

}
