/*
 * Lets a signed-in registrant view, edit and save their trade, trade classification, issuing
 * country and province, and two certificate documents. Initialisation loads the lookup lists and
 * the saved trade record in parallel, and only then fills the dependent dropdowns from that data.
 * The change handlers keep the model and the filtered lists in step: a new trade clears the
 * classification and the issuing location, and a new country clears the province. Saving validates
 * the form, applies a welder-only country rule, then creates or updates the record depending on
 * whether its id is empty.
 */
using System.Collections.Concurrent;

using BlazorApplicationInsights;

using MemberManager.Blazor.Shared.Exceptions;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Common;
using MemberManager.Data.DataContracts.Shared;
using MemberManager.Data.DataContracts.Web;
using MemberManager.MemberPortal.Client.Extensions;
using MemberManager.MemberPortal.Client.Services;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.MemberPortal.Client.Shared;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;

using MudBlazor;

using Newtonsoft.Json;

namespace MemberManager.MemberPortal.Client.Pages.Registration;

[Authorize, Route("/registration/my-trade")]
public partial class RegistrantTrade : MemberPortalComponentBase
{
    /// <summary>
    /// Component reference whose EditContext is validated when saving.
    /// </summary>
    private EditForm registrantTradeEditForm;
    private RegistrantTradeDto model = new();
    private List<CountryModel> countries = new();
    private List<RegionModel> regions = new();
    /// <summary>
    /// Trade type id derived from the model's classification, not stored on the model; it decides
    /// which classifications are offered.
    /// </summary>
    private int? selectedTradeId = null;

    /// <summary>
    /// Regions belonging to the currently chosen issuing country.
    /// </summary>
    private List<RegionModel> welderTicketIssuedRegions = new();

    /// <summary>
    /// Classifications for the selected trade type that are visible on the member portal; saving
    /// looks up the trade type in this list.
    /// </summary>
    private List<TradeClassificationTypeDto> tradeClassificationsForTradeType = new();

    private MudSelect<int?> classificationMudSelect;

    /// <summary>
    /// Set on the first save attempt and never reset in this class.
    /// </summary>
    private bool hasSubmitBeenClicked = false;

    private IList<TradeClassificationTypeDto> tradeClassifications = [];
    private IList<TradeTypeDto> tradeTypes = [];

    /// <summary>
    /// Clones taken at load, so clearing a file picker can restore the saved document even after
    /// the model's copy was overwritten.
    /// </summary>
    private StoredDocumentDto originalJourneymanFile;
    private StoredDocumentDto originalRedSealFile;

    /// <summary>
    /// Used to store the selected trade file that the user has chosen if there is one.
    /// </summary>
    private IBrowserFile redSealBrowserFile;
    /// <summary>
    /// Journeyman counterpart of the field above; null when nothing is chosen or the choice was
    /// cleared.
    /// </summary>
    private IBrowserFile journeymanBrowserFile;

    [Inject]
    public IRegistrantTradesClient RegistrantTradesClient { get; set; }

    // we intentionally allow any error to propagate up to allow the ErrorBoundary to collect errors from the whole component.
#pragma warning disable RCS1046
#pragma warning disable S2325
    protected override async Task OnInitializedAsync()
#pragma warning restore S2325
#pragma warning restore RCS1046
    {
        SetBreadcrumbs(new BreadcrumbItem("Registration Profile", "registration/my-profile"), new BreadcrumbItem("Edit Trade", null, disabled: true));
        SetLoadingActive();

        await Task.WhenAll(
            LoadLookupsAsync(),
            LoadTradeDetailsAsync()
        );

        SetLoadingInactive();

        // Must run after both loads, because it reads the loaded model and the classification
        // lookup.
        SetTradeDropdowns();
        SetProvinceDropdowns(model.IssuingCountryCode);

        SetInitialLoadComplete();
    }

    private async Task LoadTradeDetailsAsync()
    {
        // A submitted registration can no longer be edited, so the user is sent back with replace
        // set, which keeps this page out of the history; the remaining initialisation still runs
        // against the empty default model.
        if (AppState.Registration.IsSubmitted)
        {
            Navigation.NavigateTo("registration/my-profile", false, true);
            return;
        }

        var registrantTradeRecord = await RegistrantTradesClient.GetRegistrantTradeRecordAsync().ConfigureAwait(true);
        // With no saved record a fresh DTO is used, and saving chooses create or update from its
        // RegistrantTradeId.
        model = registrantTradeRecord ?? new RegistrantTradeDto();
        model.RegistrantId = AppState.Registration.RegistrantId;

        originalJourneymanFile = model.JourneymanFileDocument?.Clone();
        originalRedSealFile = model.RedSealFileDocument?.Clone();
    }

    private async Task LoadLookupsAsync()
    {
        // The two lookup calls run concurrently, and each writes only its own field.
        await Task.WhenAll(
            Task.Run(async () =>
            {
                tradeClassifications = await LookupsClient.GetTradeTypeClassificationsAsync().ConfigureAwait(true);
            }),

            Task.Run(async () =>
            {
                tradeTypes = await LookupsClient.GetTradeTypesAsync().ConfigureAwait(true);
            })
        );

        countries = CountryService.GetAllCountriesOrdered().ToList();
        regions = RegionService.GetRegions().ToList();
    }

    private void SetTradeDropdowns()
    {
        if (!model.TradeClassificationTypeId.HasValue)
        {
            return;
        }

        // Maps the saved classification id back to its trade type, so the trade dropdown shows the
        // right trade on first display.
        selectedTradeId = tradeClassifications.GetTradeTypeId(model.TradeClassificationTypeId);
        tradeClassificationsForTradeType = tradeClassifications.WhereTradeTypeId(selectedTradeId).WhereVisibleOnMemberPortal().ToList();

        // Null-conditional because the select reference may not be set yet when this runs.
        classificationMudSelect?.ForceUpdate();
    }

    private void SetProvinceDropdowns(string country)
    {
        if (string.IsNullOrWhiteSpace(country))
        {
            return;
        }

        // Matches on a prefix of the country code plus an underscore, so country "CA" keeps a
        // region whose code starts with "CA_".
        welderTicketIssuedRegions = regions.Where(x => x.LookupCode.StartsWith($"{country}_")).ToList();
    }

    private void HandleTradeChanged(int? newSelectedTradeId)
    {
        // Picking the same trade again keeps the current classification and location.
        if (selectedTradeId == newSelectedTradeId)
        {
            // there has been no change
            return;
        }

        // The earlier classification and location may not belong to the new trade, so they are
        // cleared before the list is rebuilt.
        model.TradeClassificationTypeId = null;
        model.IssuingCountryCode = null;
        model.IssuingProvinceCode = null;
        tradeClassificationsForTradeType = new();

        selectedTradeId = newSelectedTradeId;
        tradeClassificationsForTradeType = tradeClassifications.WhereTradeTypeId(selectedTradeId).WhereVisibleOnMemberPortal().ToList();
    }

    private void HandleTradeClassificationChange(int? selectedTradeClassification)
    {
        // Accepts only an id found in the filtered list; any other value leaves the classification
        // null.
        model.TradeClassificationTypeId = tradeClassificationsForTradeType.FirstOrDefault(x => x.TradeClassificationTypeId == selectedTradeClassification)?.TradeClassificationTypeId;
    }

    private void HandleWelderTicketCountryIssuedChanged(string newCountry)
    {
        model.IssuingCountryCode = newCountry;
        // The old province belonged to the previous country. For a blank country the region list
        // is left as it was.
        model.IssuingProvinceCode = null;
        SetProvinceDropdowns(newCountry);
    }

    private async Task HandleJourneymanFileChanged(IBrowserFile file)
    {
        // A null file means the selection was cleared; a new clone of the original is restored
        // each time so later edits never touch the saved copy.
        if (file == null)
        {
            journeymanBrowserFile = null;
            model.JourneymanFileDocument = originalJourneymanFile?.Clone();
            return;
        }

        if (!AcceptedFileMimeTypes.Contains(file.ContentType))
        {
            await DialogService.ShowMessageBox(
                "Selected File is not Accepted",
                    "The file type that you have supplied is not one of the accepted file types. Please select another.",
                yesText: "OK");
            return;
        }

        // The comparison is >=, so a file exactly MaximumFileSize bytes long is also rejected.
        if (file.Size >= MaximumFileSize)
        {
            await DialogService.ShowMessageBox(
                "File too large.",
                $"Only images or PDF files smaller than {FileUtils.ConvertFileSizeToHumanReadable(MaximumFileSize)} are accepted.",
                yesText: "OK");
            return;
        }

        journeymanBrowserFile = file;
        // Reuses the existing document object and overwrites its data; the originals stay
        // untouched because the model holds clones.
        model.JourneymanFileDocument ??= new StoredDocumentDto();
        await PopulateDocumentDataFromBrowserFileAsync(file, model.JourneymanFileDocument);
    }

    private async Task HandleRedSealFileChanged(IBrowserFile file)
    {
        if (file == null)
        {
            redSealBrowserFile = null;
            model.RedSealFileDocument = originalRedSealFile?.Clone();
            return;
        }

        // Same type and size checks as the journeyman handler, applied to the red seal document.
        if (!AcceptedFileMimeTypes.Contains(file.ContentType))
        {
            await DialogService.ShowMessageBox(
                "Selected File is not Accepted",
                    "The file type that you have supplied is not one of the accepted file types. Please select another.",
                yesText: "OK");
            return;
        }

        if (file.Size >= MaximumFileSize)
        {
            await DialogService.ShowMessageBox(
                "File too large.",
                $"Only images or PDF files smaller than {FileUtils.ConvertFileSizeToHumanReadable(MaximumFileSize)} are accepted.",
                yesText: "OK");
            return;
        }

        redSealBrowserFile = file;
        model.RedSealFileDocument ??= new StoredDocumentDto();
        await PopulateDocumentDataFromBrowserFileAsync(file, model.RedSealFileDocument);
    }

    private async Task SaveTradeDetailsAsync()
    {
        hasSubmitBeenClicked = true;

        // A missing EditContext is treated the same as a failed validation.
        if (registrantTradeEditForm.EditContext?.Validate() != true)
        {
            // form validation has failed
            return;
        }

        // Trade type is found from the chosen classification in the filtered list; it is null when
        // no entry matches.
        var selectedTradeTypeId = tradeClassificationsForTradeType.SingleOrDefault(x => x.TradeClassificationTypeId == model.TradeClassificationTypeId)?.TradeTypeId;

        // An issuing country is required only when the resolved trade type counts as a welder
        // trade.
        if (string.IsNullOrWhiteSpace(model.IssuingCountryCode) && tradeTypes.IsWelderTrade(selectedTradeTypeId))
        {
            await DialogService.ShowMessageBox(
                "Country is required",
                    "A country is required for the selected trade classification type.",
                yesText: "OK");
            return;
        }

        SetLoadingActive();

        // An empty id means the record has never been saved, so it is created; otherwise the
        // existing record is updated.
        if (model.RegistrantTradeId == Guid.Empty)
        {
            await RegistrantTradesClient.CreateRegistrantTradeAsync(model).ConfigureAwait(true);
        }
        else
        {
            await RegistrantTradesClient.UpdateRegistrantTradeAsync(model).ConfigureAwait(true);
        }

        SetLoadingInactive();

        ToastService.ShowSuccess("Trade details saved successfully");
        // replace is false here, so the browser's back button returns to this page.
        Navigation.NavigateTo("registration/my-profile", false, false);
    }
}
