/*
 * Displays one image in a MudBlazor dialog, with the stored document's file name and a save hint
 * in the title and a single Close button. Base64Image goes straight into the image's Src, so it
 * must already be a value an img src accepts, such as a data URI; StoredDocument only supplies
 * text. Without a StoredDocument the title area is empty and the alt text is null. The Close
 * button is disabled while the base class's IsLoading is true, and closing needs the cascaded
 * dialog instance.
 */
using MemberManager.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.Dialogs;

public class ImageViewerModal : MemberManagerComponentBase
{
    [CascadingParameter] 
    public MudDialogInstance? DialogInstance { get; set; }
    
    [Parameter]
    public StoredDocumentDto? StoredDocument { get; set; }
    
    [Parameter]
    public string? Base64Image { get; set; }

    private bool IsClosing { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudDialog>(0);
        builder.AddAttribute(1, "TitleContent", (RenderFragment)(titleBuilder =>
        {
            // The whole title, hint included, renders only when a document is supplied; the
            // null-forgiving access inside the nested fragment relies on this check.
            if (StoredDocument != null)
            {
                titleBuilder.OpenComponent<MudStack>(2);
                titleBuilder.AddComponentParameter(3, "Row", true);
                titleBuilder.AddComponentParameter(4, "Justify", (Justify?)Justify.SpaceBetween);
                titleBuilder.AddAttribute(5, "ChildContent", (RenderFragment)(stackBuilder =>
                {
                    stackBuilder.OpenComponent<MudText>(6);
                    stackBuilder.AddComponentParameter(7, "Typo", Typo.h6);
                    stackBuilder.AddAttribute(8, "ChildContent", (RenderFragment)(textBuilder =>
                        textBuilder.AddContent(9, StoredDocument!.DocumentFileName)));
                    stackBuilder.CloseComponent();
                    stackBuilder.AddMarkupContent(10, "\r\n\r\n                ");
                    stackBuilder.OpenComponent<MudText>(11);
                    stackBuilder.AddComponentParameter(12, "Typo", Typo.caption);
                    stackBuilder.AddComponentParameter(13, "Class", "align-self-center");
                    // Saving is left to the browser's own context menu, because the dialog offers
                    // no download action.
                    stackBuilder.AddAttribute(14, "ChildContent", (RenderFragment)(textBuilder =>
                        textBuilder.AddMarkupContent(15, "\r\n                    To save the image, right-click on the image and choose \"Save image as\"\r\n                ")));
                    stackBuilder.CloseComponent();
                }));
                titleBuilder.CloseComponent();
            }
        }));
        builder.AddAttribute(16, "DialogContent", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.OpenComponent<MudPaper>(17);
            contentBuilder.AddComponentParameter(18, "Elevation", 3);
            contentBuilder.AddComponentParameter(19, "Class", "pa-3");
            contentBuilder.AddAttribute(20, "ChildContent", (RenderFragment)(paperBuilder =>
            {
                paperBuilder.OpenComponent<MudStack>(21);
                paperBuilder.AddComponentParameter(22, "Spacing", 1);
                paperBuilder.AddAttribute(23, "ChildContent", (RenderFragment)(stackBuilder =>
                {
                    stackBuilder.OpenComponent<MudImage>(24);
                    // Cover fit with Fluid sizing fills the available width and keeps the image
                    // centred, so edges that don't fit the box may be cropped.
                    stackBuilder.AddComponentParameter(25, "Src", Base64Image);
                    stackBuilder.AddComponentParameter(26, "Fluid", true);
                    stackBuilder.AddComponentParameter(27, "ObjectPosition", ObjectPosition.Center);
                    stackBuilder.AddComponentParameter(28, "ObjectFit", ObjectFit.Cover);
                    // When no document is given, the alt text is null, and the image is still
                    // shown from Base64Image.
                    stackBuilder.AddComponentParameter(29, "Alt", StoredDocument?.DocumentFileName);
                    stackBuilder.AddComponentParameter(30, "Elevation", 1);
                    stackBuilder.CloseComponent();
                }));
                paperBuilder.CloseComponent();
            }));
            contentBuilder.CloseComponent();
        }));
        builder.AddAttribute(31, "DialogActions", (RenderFragment)(actionsBuilder =>
        {
            actionsBuilder.OpenComponent<MudButton>(32);
            actionsBuilder.AddComponentParameter(33, "Variant", Variant.Filled);
            actionsBuilder.AddComponentParameter(34, "Color", Color.Dark);
            actionsBuilder.AddComponentParameter(35, "ButtonType", ButtonType.Button);
            // Disabling the button while IsLoading is true keeps the dialog from being closed
            // while the base class reports work in progress.
            actionsBuilder.AddComponentParameter(36, "Disabled", IsLoading);
            actionsBuilder.AddComponentParameter(37, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Close));
            actionsBuilder.AddAttribute(38, "ChildContent", (RenderFragment)(buttonBuilder => buttonBuilder.AddContent(39, "Close")));
            actionsBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
    
    /// <summary>
    /// Sets the closing flag first, then closes the MudBlazor dialog with no result data; the
    /// null-forgiving access throws if the component was not opened as a dialog.
    /// </summary>
    private void Close()
    {
        IsClosing = true;
        DialogInstance!.Close();
    }
}
