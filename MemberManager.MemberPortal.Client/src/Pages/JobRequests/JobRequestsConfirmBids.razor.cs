/*
 * Shows the job requests a member picked on the jobs page and submits one bid per job, all sharing
 * one callback phone number. The selection is read once at initialization from shared app state,
 * and each item's details can be toggled singly or all at once. On confirmation, the phone number
 * comes from the person's primary or secondary number or from a validated form entry. The bids are
 * then posted together and member info is reloaded. Whatever the outcome, the shared jobs page
 * state is reset; success leads to the confirmation page, and failure shows a message and returns
 * to the jobs list.
 */
using MemberManager.Blazor.Shared.Components.EditorComponents;
using MemberManager.Common;
using MemberManager.Data.DataContracts.Dispatch;
using MemberManager.MemberPortal.Client.Models.JobRequests;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.JobRequests;

[Route("/jobs-bid-confirmation")]
public partial class JobRequestsConfirmBids : MemberPortalComponentBase
{
    [Inject]
    public IJobRequestsClient JobRequestsClient { get; set; }

    private EditForm phoneNumberEditForm;

    private PhoneNumberDto otherPhoneNumber = new();
    /// <summary>
    /// Defaults to the primary number; it is compared against the three constants below to choose
    /// the callback number.
    /// </summary>
    private string selectedNumberType = PrimaryNumber;

    private List<JobRequestBidModel> selectedJobRequests = [];

    private const string PrimaryNumber = "Primary";
    private const string SecondaryNumber = "Secondary";
    private const string OtherNumber = "Other";

    /// <summary>
    /// The custom number input stays disabled unless Other is chosen.
    /// </summary>
    private bool IsOtherNumberDisabled => selectedNumberType != OtherNumber;

    private bool IsShowingAnyDetails =>
        selectedJobRequests.Any(x => x.IsShowingDetails);

    protected override void OnInitialized()
    {
        AppState.PageTitle = "Bid Confirmation";

        SetBreadcrumbs(
            new BreadcrumbItem("Jobs Available", "jobs"),
            new BreadcrumbItem(AppState.PageTitle, null, true));

        LoadSelectedJobRequestBids();

        SetInitialLoadComplete();
    }
    private void LoadSelectedJobRequestBids()
    {
        // Falls back to an empty list when no jobs page state exists, so the page renders with
        // nothing to bid on.
        selectedJobRequests = AppState.JobsAvailablePageState?.SelectedJobRequests ?? new();
    }

    private async Task LoadMemberInfoAsync()
    {
        AppState.PersonMemberInfo = await PersonClient.GetMemberInfoAsync();
    }

    private void ViewJobDetails(JobRequestBidModel jobRequest)
    {
        jobRequest.ToggleShowDetails();
    }

    private void ToggleAllSelectedJobsDetail()
    {
        // If any item is expanded, all are collapsed; only when none is expanded are all expanded.
        var showDetails = !IsShowingAnyDetails;

        foreach (var jobRequest in selectedJobRequests)
        {
            jobRequest.ToggleShowDetails(showDetails);
        }
    }

    private void NavigateToJobRequests()
    {
        Navigation.NavigateTo("jobs");
    }

    private async Task ConfirmBidSubmissionAsync()
    {
        // Without a person there is no PersonId or stored phone number to build the bids from.
        if (AppState.Person == null)
        {
            ToastService.ShowError("There was an error submitting your bid(s) - Please refresh your browser and try again.");

            return;
        }

        PhoneNumberDto jobRequestBidsPhoneNumber = new();

        if (selectedNumberType == OtherNumber)
        {
            // Set before validation; if the form does not validate, nothing is sent and the user
            // stays on the page.
            otherPhoneNumber.IsRequired = true;

            if (!phoneNumberEditForm.EditContext.Validate())
            {
                return;
            }

            jobRequestBidsPhoneNumber = otherPhoneNumber;
        }
        else if (selectedNumberType == SecondaryNumber)
        {
            jobRequestBidsPhoneNumber.Number = AppState.Person.SecondaryPhoneNumber.Number;
            jobRequestBidsPhoneNumber.NumberType = AppState.Person.SecondaryPhoneNumber.NumberType;
        }
        else
        {
            jobRequestBidsPhoneNumber.Number = AppState.Person.PrimaryPhoneNumber.Number;
            jobRequestBidsPhoneNumber.NumberType = AppState.Person.PrimaryPhoneNumber.NumberType;
        }

        // Every bid gets the same PhoneNumberDto instance and the bid type "Member Portal"; for
        // example, three selected jobs yield three bids in one post.
        var bidsToSubmit = selectedJobRequests.Select(jobRequestViewModel => new JobRequestBidDto()
        {
            JobRequestId = jobRequestViewModel.AvailableJobListItem.JobRequestId,
            BidType = "Member Portal",
            PersonId = AppState.Person.PersonId,
            CallbackPhoneNumber = jobRequestBidsPhoneNumber
        }).ToList();

        SetLoadingActive();

        var isSubmitted = false;

        try
        {
            await JobRequestsClient.PostJobRequestBidAsync(bidsToSubmit);
            // Member info is refreshed only after the post succeeds; a failure in either step goes
            // to the catch.
            await LoadMemberInfoAsync();
            isSubmitted = true;
        }
        catch (Exception ex)
        {
            await DialogService.ShowMessageBox("Sorry, we ran into a problem", ex.Message);

            Navigation.NavigateTo("jobs", replace: true);
        }
        finally
        {
            // Runs on success and failure alike, replacing the stored selection with a fresh state
            // so the chosen jobs are cleared.
            AppState.JobsAvailablePageState = new JobsAvailablePageStateModel { IsConfirmingSelectedJobRequests = false };
            SetLoadingInactive();

            if (isSubmitted)
            {
                // Navigation happens here rather than in the try, so it comes after the state
                // reset and the loading indicator is turned off.
                Navigation.NavigateTo("jobs-confirmation");
                ToastService.ShowSuccess("Bids successfully submitted.");
            }
        }
    }
}
