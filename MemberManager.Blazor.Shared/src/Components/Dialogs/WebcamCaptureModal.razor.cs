using MemberManager.Blazor.Shared.Components.EditorComponents;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.Dialogs
{
    /// <summary>
    /// Dialog that hosts a webcam capture and returns the captured image bytes to the dialog
    /// caller, or closes with no data on Cancel.
    /// </summary>
    public class WebcamCaptureModal : ComponentBase, IAsyncDisposable
    {
        #region Private Fields

        /// <summary>
        /// The webcam capture component rendered in the dialog.
        /// </summary>
        private WebcamCapture webcamCapture;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the cascading dialog instance the modal is being rendered in.
        /// </summary>
        [CascadingParameter]
        public MudDialogInstance MudDialogInstance { get; set; }

        /// <summary>
        /// Gets or sets the desired image width in pixels. The image will be scaled down
        /// if the webcam frame is greater than this value. Defaults to 1024 pixels.
        /// </summary>
        [Parameter]
        public int DesiredImageWidth { get; set; } = 1024;

        #endregion

        #region Rendering

        /// <summary>
        /// Renders the dialog with the webcam capture component and a cancel button.
        /// </summary>
        /// <param name="builder">The render tree builder.</param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudDialog>(0);
            builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudGrid>(2);
                content.AddAttribute(3, "ChildContent", (RenderFragment)(grid =>
                {
                    grid.OpenComponent<MudItem>(4);
                    grid.AddAttribute(5, "md", 12);
                    grid.AddAttribute(6, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<WebcamCapture>(7);
                        // The width limit is passed straight through; scaling happens inside the
                        // capture component.
                        item.AddAttribute(8, "DesiredImageWidth", DesiredImageWidth);
                        // A capture closes the dialog at once, so only the first picture taken is
                        // returned.
                        item.AddAttribute(9, "OnPictureCaptured", EventCallback.Factory.Create<byte[]>(this, HandlePictureCapturedAsync));
                        item.AddComponentReferenceCapture(10, reference => webcamCapture = (WebcamCapture)reference);
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                }));
                content.CloseComponent();
            }));
            builder.AddAttribute(11, "DialogActions", (RenderFragment)(actions =>
            {
                actions.OpenComponent<MudButton>(12);
                actions.AddAttribute(13, "ButtonType", ButtonType.Button);
                actions.AddAttribute(14, "Color", Color.Dark);
                actions.AddAttribute(15, "Variant", Variant.Filled);
                // Closing without data lets callers tell a cancel apart from a captured picture.
                actions.AddAttribute(16, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => MudDialogInstance.Close()));
                actions.AddAttribute(17, "ChildContent", (RenderFragment)(button => button.AddContent(18, "Cancel")));
                actions.CloseComponent();
            }));
            builder.CloseComponent();
        }

        #endregion

        #region Private Methods
        
        /// <summary>
        /// Handles the picture captured event by closing the dialog and returning the captured picture's bytes.
        /// </summary>
        /// <param name="imageData">The byte array of the captured image.</param>
        private void HandlePictureCapturedAsync(byte[] imageData)
        {
            // Request that the DialogService close the dialog and return the image bytes to the caller.
            MudDialogInstance.Close(imageData);
        }

        #endregion

        #region IAsyncDisposable Implementation

        /// <summary>
        /// Disposes of the dialog.
        /// </summary>
        /// <returns>A task that can be awaited for completion.</returns>
        public async ValueTask DisposeAsync()
        {
            // The capture component is disposed so it can stop the camera stream when the dialog
            // goes away, whether closed by capture or by Cancel; the reference is set only once
            // the dialog has rendered.
            await webcamCapture.DisposeAsync();
        }

        #endregion
    }
}
