using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.Dialogs
{
    /// <summary>
    /// Displays validation errors in a modal.
    /// </summary>
    public class ValidationResultModal : ComponentBase
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the title of the modal.
        /// </summary>
        [Parameter]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the validation results to display in the modal.
        /// </summary>
        [Parameter]
        public List<ValidationResult> ValidationResults { get; set; }

        /// <summary>
        /// Gets or sets the cascading dialog instance the modal is being rendered in.
        /// </summary>
        [CascadingParameter] 
        public MudDialogInstance DialogInstance { get; set; }

        #endregion

        #region Rendering

        /// <summary>
        /// Renders the dialog with the title, the list of error messages and a close button.
        /// </summary>
        /// <param name="builder">The render tree builder.</param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudDialog>(0);
            builder.AddAttribute(1, "TitleContent", (RenderFragment)(title =>
            {
                title.OpenComponent<MudText>(2);
                title.AddAttribute(3, "Typo", Typo.h5);
                title.AddAttribute(4, "ChildContent", (RenderFragment)(text => text.AddContent(5, Title)));
                title.CloseComponent();
            }));
            builder.AddAttribute(6, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudGrid>(7);
                content.AddAttribute(8, "ChildContent", (RenderFragment)(grid =>
                {
                    grid.OpenComponent<MudItem>(9);
                    grid.AddAttribute(10, "md", 12);
                    grid.AddAttribute(11, "ChildContent", (RenderFragment)(item =>
                    {
                        // One error line is rendered per result; the list must be set before
                        // rendering, since a null list throws here.
                        foreach (var result in ValidationResults)
                        {
                            item.OpenComponent<MudText>(12);
                            item.AddAttribute(13, "Color", Color.Error);
                            // The loop variable is captured per iteration, so each fragment shows
                            // its own message.
                            item.AddAttribute(14, "ChildContent", (RenderFragment)(text => text.AddContent(15, result.ErrorMessage)));
                            item.CloseComponent();
                        }
                    }));
                    grid.CloseComponent();
                }));
                content.CloseComponent();
            }));
            builder.AddAttribute(16, "DialogActions", (RenderFragment)(actions =>
            {
                actions.OpenComponent<MudButton>(17);
                actions.AddAttribute(18, "Variant", Variant.Filled);
                actions.AddAttribute(19, "ButtonType", ButtonType.Button);
                actions.AddAttribute(20, "Color", Color.Dark);
                // A lambda is used because the factory needs an Action matching the callback; an
                // empty list still shows the Close button.
                actions.AddAttribute(21, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Close()));
                actions.AddAttribute(22, "ChildContent", (RenderFragment)(button => button.AddContent(23, "Close")));
                actions.CloseComponent();
            }));
            builder.CloseComponent();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Closes the dialog.
        /// </summary>
        private void Close()
        {
            DialogInstance.Close();
        }

        #endregion
    }
}
