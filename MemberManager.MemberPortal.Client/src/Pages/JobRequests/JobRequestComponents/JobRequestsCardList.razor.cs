/*
 * Code-behind for a Blazor component that shows job request bids as a card list. On initialization
 * it shows the loading state while four lookup lists load in parallel, then marks the first load
 * complete. Card text resolves position names from those lookups. Selecting a card updates that
 * bid and copies the list into shared page state, and viewing details is passed to the parent
 * through a callback.
 */
using MemberManager.Data.DataContracts.Shared;
using MemberManager.DataContracts;
using MemberManager.MemberPortal.Client.Models.JobRequests;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.JobRequests.JobRequestComponents {
    public partial class JobRequestsCardList : MemberPortalComponentBase {
        [Parameter] public List<JobRequestBidModel> JobRequests { get; set; }
        [Parameter] public bool DisableJobSelection { get; set; } = false;
        [Parameter] public EventCallback<JobRequestBidModel> OnViewJobDetails { get; set; }

        /// <summary>
        /// Lookups start as empty lists, so formatting before loading finishes gives a blank name
        /// instead of a null error.
        /// </summary>
        private IList<FieldPositionTypeDto> fieldPositionTypes = new List<FieldPositionTypeDto>();
        private IList<JobRequestLivingSupportTypeDto> jobRequestLivingSupportTypes = new List<JobRequestLivingSupportTypeDto>();
        private IList<JobRequestOpenToTypeDto> jobRequestOpenToTypes = new List<JobRequestOpenToTypeDto>();
        private IList<JobRequestShiftScheduleTypeDto> jobRequestShiftScheduleTypes = new List<JobRequestShiftScheduleTypeDto>();

        protected override async Task OnInitializedAsync() {
            await base.OnInitializedAsync();

            SetLoadingActive();
            await LoadLookupsAsync();
            SetLoadingInactive();

            SetInitialLoadComplete();
        }

        /// <summary>
        /// Starts all four lookup requests before awaiting any, so they run concurrently. If any
        /// one fails, Task.WhenAll throws and none of the fields below are assigned. Reading Result
        /// after WhenAll does not block.
        /// </summary>
        private async Task LoadLookupsAsync() {
            // Get the list of all field position types.
            Task<IList<FieldPositionTypeDto>> fieldPositionTypesTask = LookupsClient.GetFieldPositionTypesAsync();

            // Get the list of all request open to types.
            Task<IList<JobRequestOpenToTypeDto>> jobRequestOpenToTypesTask = LookupsClient.GetRequestOpenToTypesAsync();

            // Get the list of all living support types.
            Task<IList<JobRequestLivingSupportTypeDto>> jobRequestLivingSupportTypesTask = LookupsClient.GetLivingSupportTypesAsync();

            // Get the shift schedule types.
            Task<IList<JobRequestShiftScheduleTypeDto>> jobRequestShiftScheduleTypesTask = LookupsClient.GetShiftScheduleTypesAsync();

            // Await all task completions.
            await Task.WhenAll(fieldPositionTypesTask, jobRequestOpenToTypesTask, jobRequestLivingSupportTypesTask, jobRequestShiftScheduleTypesTask);

            // Retrieve the results.
            fieldPositionTypes = fieldPositionTypesTask.Result;
            jobRequestOpenToTypes = jobRequestOpenToTypesTask.Result;
            jobRequestLivingSupportTypes = jobRequestLivingSupportTypesTask.Result;
            jobRequestShiftScheduleTypes = jobRequestShiftScheduleTypesTask.Result;
        }

        /// <summary>
        /// Finds the position name by id and adds the count. For example, a name of "Welder" with
        /// NumberRequired 3 gives "Welder (3)". With no match the name is empty, giving " (3)".
        /// Duplicate ids make SingleOrDefault throw.
        /// </summary>
        protected string GetFormattedRequestPositionTypeText(MemberManager.Data.DataContracts.Dispatch.JobRequestPositionDto position) {
            return $"{fieldPositionTypes.SingleOrDefault(x => x.FieldPositionTypeId == position.FieldPositionTypeId)?.PositionName} ({position.NumberRequired.ToString()})";
        }

        private void ViewJobDetails(JobRequestBidModel jobRequest) {
            // Hands the bid to the parent, which decides how details are shown.
            OnViewJobDetails.InvokeAsync(jobRequest);
        }

        private void OnSelectedJobChanged(bool value, JobRequestBidModel jobRequestBid) {
            jobRequestBid.IsSelected = value;
            // Stores a new list built from JobRequests, so later adds or removes on the
            // parameter's list do not change the saved page state.
            AppState.JobsAvailablePageState.DisplayedJobRequests = JobRequests.ToList();
        }
    }
}
