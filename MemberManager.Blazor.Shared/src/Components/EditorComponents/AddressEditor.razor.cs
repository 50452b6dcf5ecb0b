/*
 * Code-behind for a Blazor address editor that loads country and region lists on initialization
 * and uses a location data client to geocode, validate and map the bound Address. The parent is
 * told about changes through AddressChanged: on each edit-context field change, after a single
 * geocode match sets LatLong, and when a validation candidate is picked. ValidateAddressAsync
 * fills candidateAddresses, which HandleSelectedCandidateChanged then indexes.
 * isLoadingLocationData is raised around the geocode, validation and map requests. The
 * field-change handler is attached on first render and detached in Dispose.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Common;
using MemberManager.Common.LocationData;
using MemberManager.Common.Spatial;
using MemberManager.Common.Services.Interfaces;
using MemberManager.Blazor.Shared.Components.Dialogs;
using MemberManager.Blazor.Shared.Services;
using MemberManager.Blazor.Shared.Services.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.EditorComponents;

public partial class AddressEditor : MemberManagerComponentBase
{
    [Parameter] 
    public AddressDto Address { get; set; } = new AddressDto();

    private IList<CountryModel> countries = new List<CountryModel>();
    private IList<RegionModel> regions = new List<RegionModel>();

    [Inject] private ICountryService CountryService { get; set; }
    [Inject] private IRegionService RegionService { get; set; }
    [Inject] private ILocationDataClient LocationDataClient { get; set; }

    private List<AddressDto> candidateAddresses = new();
    /// <summary>
    /// An index of -1 means the user's own address is kept; ValidateAddressAsync sets it back to -1
    /// before each new query.
    /// </summary>
    private int selectedCandidateIndex = -1; // None selected by default.
    [Parameter] 
    public bool ShowBadAddressFlag { get; set; }
    [Parameter]
    public EventCallback<AddressDto> AddressChanged { get; set; }

    [CascadingParameter] public EditContext EditContext { get; set; }

    private bool isLocationDataEnabled;

    /// <summary>
    /// In MudBlazor masks 'a' takes a letter and '0' a digit, so this accepts alternating
    /// letter-digit codes with a space after the third character, while the zip mask takes exactly
    /// five digits.
    /// </summary>
    private PatternMask postalCodePatternMask = new("a0a 0a0");
    private PatternMask zipCodePatternMask = new("00000");
    private bool isLoadingLocationData;

    /// <inheritdoc />
    protected override void OnAfterRender(bool firstRender)
    {
        // Subscribing only on the first render attaches the handler once; without a cascading
        // EditContext there is nothing to subscribe to.
        if (firstRender && EditContext != null)
        {
            EditContext.OnFieldChanged += EditContextOnOnFieldChanged;
        }
    }

    /// <inheritdoc />
    protected override async Task OnInitializedAsync()
    {
        countries = CountryService.GetEmployableCountries().ToList();
        regions = RegionService.GetRegions().ToList();
        isLocationDataEnabled = await LocationDataClient.IsLocationDataEnabledAsync();
    }

    /// <summary>
    /// Attempts to query this address for a lat/long point.
    /// </summary>
    public async Task LocateAddressOnMapAsync()
    {
        // The flag is set before the await so the UI can show loading while the request runs.
        isLoadingLocationData = true;
        var results = await LocationDataClient.GetAddressLocationAsync(Address);
        isLoadingLocationData = false;

        // With no match the user gets an info toast and LatLong stays as it was.
        if (results.IsEmptyResults)
        {
            ToastService.ShowInfo("Sorry, this address could not be located.");
            return;
        }

        // Only exactly one match sets a coordinate; two or more show a message and leave LatLong
        // unchanged.
        if (results.Results.Count > 1)
        {
            await DialogService.ShowMessageBox("Multiple Results Returned",
                "This address returned more than one location. Try narrowing it down by providing more information.",
                yesText: "OK");
            return;
        }

        // There should be only one result.
        var result = results.Results.First();

        // Assume our SRID is SRID 4326
        Address.LatLong = new LatLong
        {
            Latitude = result.Geometry.Location.Latitude,
            Longitude = result.Geometry.Location.Longitude,
            SRID = 4326
        };

        // The parent is notified only after LatLong is assigned, so it receives the new
        // coordinate.
        await AddressChanged.InvokeAsync(Address);

        ToastService.ShowSuccess($"Found {result.Geometry.LocationType} location of {result.FormattedAddress}");
    }

    private async Task HandleSelectedCandidateChanged(int candidateIndex)
    {
        selectedCandidateIndex = candidateIndex;
        // A negative index still records the choice but keeps the current Address untouched.
        if (candidateIndex < 0)
        {
            // User has selected to use original address.
            return;
        }

        // With three candidates the valid indexes are 0 to 2, so an index of 3 throws here.
        if (candidateIndex > candidateAddresses.Count - 1)
        {
            throw new ArgumentOutOfRangeException(nameof(candidateIndex));
        }

        var selectedCandidate = candidateAddresses[candidateIndex];

        // Field is not part of this contract, so we'll just reset it here.
        selectedCandidate.IsRequired = Address.IsRequired;

        // The Address reference is replaced by the candidate object itself, after its IsRequired
        // flag was copied from the old one.
        Address = selectedCandidate;

        await AddressChanged.InvokeAsync(Address);
    }

    /// <summary>
    /// Validates the model (using <see cref="Validator"/> class), the ensures that (if supported) the Google Maps
    /// API confirms the entered address exists.
    /// </summary>
    /// <returns><see langword="true"/> is model is valid and (if used) Google Maps returned good result. Otherwise, <see langword="false"/>.</returns>
    public async Task<bool> ValidateAddressAsync()
    {
        // An empty address fails at once, with no dialog and no location query.
        if (Address.IsEmpty) return false;

        var validationContext = new ValidationContext(Address);
        ICollection<ValidationResult> results = new List<ValidationResult>();
        // Passing true validates every property's attributes, not only the Required ones.
        if (!Validator.TryValidateObject(Address, validationContext, results, true))
        {
            await DialogService.OpenAsync<ValidationResultModal>(
                new Dictionary<string, object>
                {
                    { "Title", "Address Fields Required" },
                    { "ValidationResults", results }
                }, DialogOptionsFactory.SmallCenter);

            return false;
        }

        isLoadingLocationData = true;

        // Resetting first keeps an old selection from pointing into the new candidate list.
        selectedCandidateIndex = -1;

        candidateAddresses = await LocationDataClient.QueryForAddressAsync(Address);

        isLoadingLocationData = false;

        // Success means at least one candidate came back; the list is kept for the user to pick
        // from.
        if (!candidateAddresses.Any())
        {
            return false;
        }

        return true;
    }

    private void EditContextOnOnFieldChanged(object sender, FieldChangedEventArgs e)
    {
        // Any field change in the surrounding form, not only address fields, pushes the current
        // Address to the parent.
        AddressChanged.InvokeAsync(Address);
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);

        // Cleanup.
        if (EditContext != null)
        {
            // Detaching stops the EditContext from calling into this component after it is
            // disposed.
            EditContext.OnFieldChanged -= EditContextOnOnFieldChanged;
        }
    }

    private async Task OnViewMapClickedAsync()
    {
        // Without a coordinate there is nothing to map, and no message is shown.
        if (Address.LatLong == null) return;

        isLoadingLocationData = true;


        // The map is centred on the stored coordinate at zoom 15, at 640 by 640 with double scale
        // requested.
        var request = new MapImageRequest
        {
            Address = Address.LatLong.ToGoogleLocationString(),
            ZoomLevel = 15, DesiredHeight = 640, DesiredWidth = 640, IsDoubleScaleRequested = true
        };

        var imageData = await LocationDataClient.GetMapForAddressAsync(request);

        isLoadingLocationData = false;

        // Both a null result and zero bytes count as a failed map.
        if (imageData == null || !imageData.Any())
        {
            await DialogService.ShowMessageBox("Map Generation Failed",
                "Sorry, but a map could not be generated for this address.", yesText: "OK");
            return;
        }

        // The raw bytes are wrapped as a PNG data URI that the image viewer gets as its
        // Base64Image parameter.
        var dataUri = FileUtils.ConvertFileDataToDataUri(imageData, "image/png");

        await DialogService.OpenAsync<ImageViewerModal>(
            new Dictionary<string, object> { { "Base64Image", dataUri } },
            new DialogOptions { FullWidth = false, BackdropClick = false });
    }
}
