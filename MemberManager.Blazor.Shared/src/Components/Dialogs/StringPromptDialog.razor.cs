using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.Dialogs
{
    /// <summary>
    /// Displays a dialog that prompts the user to enter a string value.
    /// </summary>
    public class StringPromptDialog : ComponentBase
    {
        #region Private Fields

        /// <summary>
        /// The text entered by the user.
        /// </summary>
        private string enteredText;

        /// <summary>
        /// The text field the value is entered in.
        /// </summary>
        private MudTextField<string> textField;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets a custom prompt for the value.
        /// </summary>
        [Parameter]
        public string Prompt { get; set; } = "Please provide a value";

        /// <summary>
        /// Gets or sets whether the field is required.
        /// </summary>
        [Parameter]
        public bool IsRequired { get; set; }

        /// <summary>
        /// Gets or sets an initial value to be displayed in the text field.
        /// </summary>
        [Parameter]
        public string InitialValue { get; set; } = null;

        /// <summary>
        /// Gets or sets the cascading dialog instance this modal is being rendered in.
        /// </summary>
        [CascadingParameter]
        public MudDialogInstance DialogInstance { get; set; }

        #endregion

        #region Life Cycle Methods

        /// <summary>
        /// Code executed when the component is initialized.
        /// </summary>
        protected override void OnInitialized()
        {
            // Whitespace-only initial values are ignored, so the field starts empty instead of
            // showing blanks that would still pass a non-required check.
            if (!string.IsNullOrWhiteSpace(InitialValue))
            {
                enteredText = InitialValue;
            }
        }

        #endregion

        #region Rendering

        /// <summary>
        /// Renders the dialog with the text field and its OK and Cancel buttons.
        /// </summary>
        /// <param name="builder">The render tree builder.</param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed and unique within this method so the renderer can diff
            // frames across renders; reusing or reordering them makes it treat elements as new
            // ones.
            builder.OpenComponent<MudDialog>(0);
            builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudPaper>(2);
                content.AddAttribute(3, "Elevation", 0);
                content.AddAttribute(4, "Class", "pa-3");
                content.AddAttribute(5, "ChildContent", (RenderFragment)(paper =>
                {
                    paper.OpenComponent<MudTextField<string>>(6);
                    paper.AddAttribute(7, "Label", Prompt);
                    paper.AddAttribute(8, "Required", IsRequired);
                    paper.AddAttribute(9, "Value", enteredText);
                    // Two-way binding is wired by hand: the callback stores the typed text so the
                    // OK handler reads the latest value, not the one from the last render.
                    paper.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create<string>(this, value => enteredText = value));
                    // The reference is captured so the OK handler can run the field's own
                    // validation; it is only set after the first render.
                    paper.AddComponentReferenceCapture(11, reference => textField = (MudTextField<string>)reference);
                    paper.CloseComponent();
                }));
                content.CloseComponent();
            }));
            builder.AddAttribute(12, "DialogActions", (RenderFragment)(actions =>
            {
                actions.OpenComponent<MudButton>(13);
                actions.AddAttribute(14, "Variant", Variant.Filled);
                actions.AddAttribute(15, "Color", Color.Primary);
                actions.AddAttribute(16, "ButtonType", ButtonType.Button);
                actions.AddAttribute(17, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ReturnTextAsync));
                actions.AddAttribute(18, "ChildContent", (RenderFragment)(button => button.AddContent(19, "OK")));
                actions.CloseComponent();
                // The literal space keeps the two buttons from touching, matching the whitespace a
                // markup file would emit between them.
                actions.AddMarkupContent(20, " ");
                actions.OpenComponent<MudButton>(21);
                actions.AddAttribute(22, "Variant", Variant.Filled);
                actions.AddAttribute(23, "Color", Color.Dark);
                actions.AddAttribute(24, "ButtonType", ButtonType.Button);
                actions.AddAttribute(25, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Close));
                actions.AddAttribute(26, "ChildContent", (RenderFragment)(button => button.AddContent(27, "Cancel")));
                actions.CloseComponent();
            }));
            builder.CloseComponent();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Validates and returns the entered value.
        /// </summary>
        private async Task ReturnTextAsync()
        {
            // Validation runs on demand here, so a required field left empty shows its error and
            // keeps the dialog open instead of returning an empty value.
            await textField.Validate();
            var isValid = !textField.ValidationErrors.Any();

            if (isValid)
            {
                // Only a valid entry closes with data; Cancel closes without one, which callers
                // can tell apart from an empty string.
                Close(enteredText);
            }
        }

        /// <summary>
        /// Closes the dialog.
        /// </summary>
        private void Close()
        {
            DialogInstance.Close();
        }

        /// <summary>
        /// Closes the dialog, returning the specified value.
        /// </summary>
        /// <param name="returnData">Value to return.</param>
        private void Close(string returnData)
        {
            DialogInstance.Close(returnData);
        }

        #endregion
    }
}
