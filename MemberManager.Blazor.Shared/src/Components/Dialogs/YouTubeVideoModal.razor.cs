using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.Dialogs
{
    /// <summary>
    /// Displays a YouTube video in a modal dialog.
    /// </summary>
    public class YouTubeVideoModal : MemberManagerComponentBase
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the cascading dialog instance this modal is being rendered in.
        /// </summary>
        [CascadingParameter]
        public MudDialogInstance DialogInstance { get; set; }

        /// <summary>
        /// Gets or sets the URL of video to display.
        /// </summary>
        [Parameter]
        public string VideoUrl { get; set; }

        /// <summary>
        /// Gets or sets the title of the video to display.
        /// </summary>
        [Parameter]
        public string VideoTitle { get; set; } = "Training Video";

        #endregion

        #region Private Properties

        /// <summary>
        /// Gets a flag indicating whether or not the dialog is closing.
        /// </summary>
        private bool IsClosing { get; set; } = false;

        #endregion

        #region Rendering

        /// <summary>
        /// Renders the dialog with the embedded video player and a close button.
        /// </summary>
        /// <param name="builder">The render tree builder.</param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudDialog>(0);
            builder.AddAttribute(1, "TitleContent", (RenderFragment)(title =>
            {
                title.OpenComponent<MudText>(2);
                title.AddAttribute(3, "Typo", Typo.h5);
                title.AddAttribute(4, "ChildContent", (RenderFragment)(text => text.AddContent(5, VideoTitle)));
                title.CloseComponent();
            }));
            builder.AddAttribute(6, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudPaper>(7);
                content.AddAttribute(8, "Elevation", 3);
                content.AddAttribute(9, "Class", "pa-3");
                content.AddAttribute(10, "ChildContent", (RenderFragment)(paper =>
                {
                    // The outer div centres the player at full available width.
                    paper.OpenElement(11, "div");
                    paper.AddAttribute(12, "style", "width: 100%; margin: 0 auto;");
                    paper.OpenElement(13, "div");
                    // Bottom padding of 56.25% keeps a 16:9 box (9 / 16 = 0.5625) scaled to the
                    // width, with zero height so the padding alone sets the size; the extra 25px
                    // leaves room for the player controls.
                    paper.AddAttribute(14, "style", "height: 0; margin: auto; z-index: 1700; position: relative; padding-top: 25px; padding-bottom: 56.25%; display: block; overflow: hidden;");
                    paper.OpenElement(15, "iframe");
                    // The iframe is absolutely positioned to fill the padded box, so it keeps the
                    // aspect ratio at any dialog width.
                    paper.AddAttribute(16, "style", "display: block; top: 0; left: 0; width: 100%; height: 100%; z-index: 1701; position: absolute; border: 0");
                    paper.AddAttribute(17, "src", VideoUrl);
                    paper.AddAttribute(18, "title", VideoTitle);
                    // These permissions let the embedded player autoplay, go picture-in-picture
                    // and use encrypted media inside the iframe.
                    paper.AddAttribute(19, "allow", "accelerometer; autoplay; clipboard-write; encrypted-media; gyroscope; picture-in-picture; web-share");
                    paper.AddAttribute(20, "allowfullscreen");
                    paper.CloseElement();
                    paper.CloseElement();
                    paper.CloseElement();
                }));
                content.CloseComponent();
            }));
            builder.AddAttribute(21, "DialogActions", (RenderFragment)(actions =>
            {
                actions.OpenComponent<MudButton>(22);
                actions.AddAttribute(23, "Variant", Variant.Filled);
                actions.AddAttribute(24, "Color", Color.Dark);
                actions.AddAttribute(25, "ButtonType", ButtonType.Button);
                // The button is disabled while the base component reports loading.
                actions.AddAttribute(26, "Disabled", IsLoading);
                actions.AddAttribute(27, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Close));
                actions.AddAttribute(28, "ChildContent", (RenderFragment)(button => button.AddContent(29, "Close")));
                actions.CloseComponent();
            }));
            builder.CloseComponent();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Closes the modal.
        /// </summary>
        private void Close()
        {
            // The flag is set before closing so it is already true while the dialog tears down.
            IsClosing = true;
            DialogInstance.Close();
        }

        #endregion
    }
}
