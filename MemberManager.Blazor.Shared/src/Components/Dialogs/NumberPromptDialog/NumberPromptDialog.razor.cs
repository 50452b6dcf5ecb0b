/*
 * Code-behind for a MudBlazor dialog that asks for an optional whole number, shown inside a dialog
 * whose MudDialogInstance is cascaded in. Parameters set the text, the limits and the starting
 * value. On the first render it focuses the field, copies DefaultValue (when given) into the
 * returned value, and re-renders.
 */
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.Dialogs
{
    /// <summary>
    /// NumberPromptDialog.razor code behind
    /// based upon https://mudblazor.com/components/dialog#dialog-return-values-3
    /// </summary>
    public partial class NumberPromptDialog
    {
        #region Private Properties
        /// <summary>
        /// Nullable and never assigned in this code, so the null-conditional call in OnAfterRender
        /// skips focusing while it is unset.
        /// </summary>
        private MudNumericField<long?>? _textField;
        #endregion

        #region Public Properties

        [CascadingParameter] MudDialogInstance MudDialog { get; set; } = default!;

        [Parameter] public string ContentText { get; set; } = "content";
        [Parameter] public string? ConfirmText { get; set; } = "OK";
        [Parameter] public string? CancelText { get; set; } = "Cancel";
        [Parameter] public DialogOptions DialogOptions { get; set; } = new DialogOptions();
        [Parameter] public bool HandleEnterKey { get; set; } = true;
        /// <summary>
        /// The range defaults to 0 to 255, and either bound is nullable.
        /// </summary>
        [Parameter] public long? MinValue { get; set; } = 0;
        [Parameter] public long? MaxValue { get; set; } = 255;
        [Parameter] public long? DefaultValue { get; set; } = null;
        [Parameter] public InputMode InputMode { get; set; } = InputMode.numeric;

        [Parameter] public string Title { get; set; } = "Enter Value";
        [Parameter] public string ValueLabel { get; set; } = "Value";
        [Parameter] public bool ValueRequired { get; set; } = false;
        [Parameter] public string? ValueRequiredError { get; set; } = null;
        [Parameter] public bool Disabled { get; set; } = false;

        #endregion Public Properties

        #region Lifecycle Methods
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            return;
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            return;
        }


        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (!firstRender)
            {
                return;
            }

            _textField?.FocusAsync();

            // A null DefaultValue keeps the current value instead of clearing it: DefaultValue 42
            // gives 42, while null leaves whatever value was already there.
            _returnValue.Value.Value = DefaultValue ?? _returnValue.Value.Value;

            StateHasChanged();
        }

        #endregion Lifecycle Methods
    }
}
