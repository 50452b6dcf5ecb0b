/*
 * Code-behind for a MudBlazor dialog that asks for a line of text, shown inside a dialog whose
 * instance is cascaded in by MudBlazor. Parameters set the title, label, placeholder, length
 * limits, an optional input mask and the input type. After the first render it focuses the text
 * field and, when DefaultValue is not null, copies it into the returned value, then re-renders so
 * the field shows it.
 */
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.Dialogs
{
    /// <summary>
    /// StringPromptDialog.razor code behind
    /// based upon https://mudblazor.com/components/dialog#dialog-return-values-3
    /// </summary>
    public partial class StringPromptDialog
    {
        #region Private Properties
        /// <summary>
        /// Created up front, unlike the numeric dialog's field, so FocusAsync is called on it
        /// without a null check.
        /// </summary>
        private MudTextField<string?> _textField = new();
        #endregion

        #region Public Properties

        [CascadingParameter] MudDialogInstance MudDialog { get; set; } = default!;

        [Parameter] public string ContentText { get; set; } = "content";
        [Parameter] public string? ConfirmText { get; set; } = "OK";
        [Parameter] public string? CancelText { get; set; } = "Cancel";
        [Parameter] public DialogOptions DialogOptions { get; set; } = new();
        [Parameter] public string? InputMask { get; set; }
        [Parameter] public bool HandleEnterKey { get; set; } = true;
        /// <summary>
        /// Length limits default to 0 and 255 characters.
        /// </summary>
        [Parameter] public int MinLength { get; set; } = 0;
        [Parameter] public int MaxLength { get; set; } = 255;
        [Parameter] public string? DefaultValue { get; set; } = null;
        [Parameter] public InputType? InputType { get; set; } = InputType.Text;

        [Parameter] public string Title { get; set; } = "Edit Comment";
        [Parameter] public string ValueLabel { get; set; } = "Comment";
        [Parameter] public string ValuePlaceholder { get; set; } = "Don't be shy!";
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

            // Focusing and seeding the default happen once, on the first render. Later renders
            // return here, so the user's edits are not overwritten by DefaultValue.
            if (!firstRender)
            {
                return;
            }

            _textField.FocusAsync();

            _returnValue.Value.Value = DefaultValue ?? _returnValue.Value.Value;

            StateHasChanged();
        }

        #endregion Lifecycle Methods
    }
}
