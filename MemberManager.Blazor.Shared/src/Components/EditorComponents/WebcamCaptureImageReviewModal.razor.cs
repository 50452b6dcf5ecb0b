/*
 * Shows a captured webcam image in a MudBlazor dialog and asks whether to use it. The bytes arrive
 * as a parameter and are turned into a PNG data URI once, during initialization, through the
 * injected IFileUtils; that URI is bound to a MudImage. The Yes and No buttons close the cascaded
 * dialog instance with a boolean result.
 */
using System;
using MemberManager.Blazor.Shared.JsInterop;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
namespace MemberManager.Blazor.Shared.Components.EditorComponents;
public class WebcamCaptureImageReviewModal : ComponentBase
{
    private string imageDataUrl = "";
    [Inject]
    public IFileUtils FileUtils { get; set; } = null!;
    [Parameter]
    public byte[] ImageBytes { get; set; }
    [CascadingParameter]
    public MudDialogInstance DialogInstance { get; set; } = null!;
    protected override void OnInitialized()
    {
        // Runs once, before the first render, so the image source is ready when BuildRenderTree
        // reads imageDataUrl; later parameter updates do not recompute it.
        imageDataUrl = FileUtils.ConvertFileDataToDataUri(ImageBytes, "image/png");
    }
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudDialog>(0);
        builder.AddAttribute(1, "TitleContent", (RenderFragment)(title =>
        {
            title.OpenComponent<MudText>(0);
            title.AddComponentParameter(1, "Typo", Typo.h4);
            title.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, "Use this image?")));
            title.CloseComponent();
        }));
        builder.AddAttribute(2, "DialogContent", (RenderFragment)(content =>
        {
            content.OpenComponent<MudGrid>(0);
            content.AddAttribute(1, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(0);
                grid.AddComponentParameter(1, "md", 12);
                grid.AddAttribute(2, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudImage>(0);
                    item.AddComponentParameter(1, "Src", imageDataUrl);
                    item.CloseComponent();
                }));
                grid.CloseComponent();
            }));
            content.CloseComponent();
        }));
        builder.AddAttribute(3, "DialogActions", (RenderFragment)(actions =>
        {
            RenderAnswerButton(actions, 0, Color.Success, ReturnYes, "Yes");
            // A literal space separates the two buttons; the No button starts at 20 because
            // RenderAnswerButton uses six sequence numbers from its base.
            actions.AddMarkupContent(10, " ");
            RenderAnswerButton(actions, 20, Color.Error, ReturnNo, "No");
        }));
        builder.CloseComponent();
    }
    private void RenderAnswerButton(RenderTreeBuilder builder, int sequence, Color color, Action onClick, string text)
    {
        builder.OpenComponent<MudButton>(sequence);
        builder.AddComponentParameter(sequence + 1, "ButtonType", ButtonType.Button);
        builder.AddComponentParameter(sequence + 2, "Color", color);
        builder.AddComponentParameter(sequence + 3, "Variant", Variant.Filled);
        // Creating the callback with this as its receiver makes Blazor re-render this component
        // after the click handler runs.
        builder.AddComponentParameter(sequence + 4, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
        builder.AddAttribute(sequence + 5, "ChildContent", (RenderFragment)(content => content.AddContent(0, text)));
        builder.CloseComponent();
    }
    private void ReturnYes()
    {
        // Both answers close with DialogResult.Ok, so the dialog is not reported as cancelled; the
        // caller reads true or false from the result data to tell Yes from No.
        DialogInstance.Close(DialogResult.Ok(true));
    }
    private void ReturnNo()
    {
        DialogInstance.Close(DialogResult.Ok(false));
    }
}
