/*
 * Code-behind for an address editor that edits an AddressDTO passed in by the parent and reports
 * changes back through AddressDtoChanged. Most parameters toggle what is shown or editable:
 * required state, add mode, a read-only form, the caption, hidden type and status, wheelchair
 * access, the country and the map. ShowMapDialog opens a map dialog and waits for its result. A
 * returned AddressDTO is handed to the parent with a notice, while a cancelled or empty result
 * shows a message box instead.
 */
#pragma warning disable S125
#pragma warning disable S2696
#pragma warning disable S1121

using MemberManager.Blazor.Shared.Components.Dialogs;
using MemberManager.Blazor.Shared.Components.EditorComponents.Maps.MapEditor;
using MemberManager.Blazor.Shared.Services;
using MemberManager.Common.Constants;
using MemberManager.Data.DataContracts;
using MudBlazor;
using System.ComponentModel;

namespace MemberManager.Blazor.Shared.Components.EditorComponents
{
    /// <summary>
    /// AddressEditor.razor code behind
    /// Edit an AddressDTO
    /// </summary>
    public partial class AddressEditor
    {
        #region Locals

        /// <summary>
        /// Starts true and is cleared in OnInitialized, before the first render.
        /// </summary>
        private bool _loading = true;

        #endregion
        #region Properties

        #region AddressDto

        [Parameter]
        public AddressDTO AddressDto { get; set; } = new AddressDTO();

        [Parameter]
        public EventCallback<AddressDTO?> AddressDtoChanged { get; set; }

        #endregion
        #region Required

        [Parameter]
        public bool Required { get; set; } = false;

        #endregion
        #region EditModeIsAdd

        [Parameter]
        public bool EditModeIsAdd { get; set; } = false;

        #endregion
        #region AddressFormReadOnly

        [Parameter]
        public bool AddressFormReadOnly { get; set; } = false;

        #endregion
        #region Caption

        [Parameter]
        public string Caption { get; set; } = "Address";

        #endregion
        #region AddressUnknownMessage

        [Parameter]
        public string AddressUnknownMessage { get; set; } = "Your address is unknown";

        #endregion
        #region HideAddressTypeAndStatus

        [Parameter]
        public bool HideAddressTypeAndStatus { get; set; } = true;

        #endregion
        #region HideWheelchairAccessToEntrance

        [Parameter]
        public bool HideWheelchairAccessToEntrance { get; set; } = true;

        #endregion
        #region DisableContent

        [Parameter]
        public bool DisableContent { get; set; } = false;

        #endregion
        #region ComponentEditMode

        [Parameter]
        public ComponentEditMode ComponentEditMode { get; set; } = ComponentEditMode.Normal;
        /// <summary>
        /// True only for ComponentEditMode.Limited; Normal and any other value count as not
        /// limited.
        /// </summary>
        protected bool IsLimitedEdit => ComponentEditMode == ComponentEditMode.Limited;

        #endregion

        #region NoCountryListInMenu

        [Parameter]
        public bool NoCountryListInMenu { get; set; } = false;

        #endregion
        #region HideCountry

        [Parameter]
        public bool HideCountry { get; set; } = false;

        #endregion
        #region HideMap

        [Parameter]
        public bool HideMap { get; set; } = false;

        #endregion
        #endregion
        #region static resources 

        /// <summary>
        /// These options are static and settable, so every AddressEditor shares them, and assigning
        /// a new value changes the dialogs opened by all instances. The map dialog uses the set
        /// that closes on Escape.
        /// </summary>
        public static DialogOptions SubAndCategoryDialogOptions { get; set; } = new() { CloseOnEscapeKey = true };
        public static DialogOptions NoSubOrCategoryDialogOptions { get; set; } = new() { CloseOnEscapeKey = false };

        #endregion
        #region Lifecycle Methods

        protected override void OnInitialized()
        {
            base.OnInitialized();
            _loading = false;
            StateHasChanged();
        }

        #endregion
        #region Dialog/Editor Methods

        protected async Task ShowMapDialog()
        {
            // The localized "Location" text becomes the dialog title.
            var mapEditorServiceDialog = DialogService.Show<MapDialog>(Localize["Location"],
                SubAndCategoryDialogOptions);
            var result = await mapEditorServiceDialog.Result;

            // A missing or cancelled result is reported as not saved and ends the method without
            // touching the address.
            if (result.Data is null || result.Canceled)
            {
                await MessageBoxDialog(Localize["Tools"], Localize["EditorNotSaved"], iconType: SvgIconType.Tools);
                return;
            }


            // Data of any other type is dropped silently, with no message.
            if (result.Data is not AddressDTO addressDtoResult)
                return;

            // The parent receives the new address through the callback; this component's own
            // AddressDto is not assigned here.
            AddressDtoChanged.InvokeAsync(addressDtoResult);
            Snackbar.Add(Localize["LocationSaved"], Severity.Info);
            StateHasChanged();
        }

        #endregion
    }
}
