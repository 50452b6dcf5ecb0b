/*
 * Shows a live webcam video and captures a still image when the video is clicked. The video is
 * started by element id after the first render, and a click asks the webcam utilities to copy a
 * frame into a hidden canvas of the same size. Image bytes that the utilities report through their
 * OnPictureCaptured callback go to a review dialog. Only an approved image is passed on to the
 * parent's OnPictureCaptured. Disposal stops the video stream.
 */
using System.Collections.Generic;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Blazor.Shared.JsInterop;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.EditorComponents;

public class WebcamCapture : ComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Separate GUIDs give the video and the hidden canvas unique element ids for each instance.
    /// Both are passed to the utilities as strings.
    /// </summary>
    private readonly Guid videoId = Guid.NewGuid();
    private readonly Guid canvasId = Guid.NewGuid();

    /// <summary>
    /// Desired image width - default value is 1024 (16:9 aspect ratio is always maintained)
    /// </summary>
    [Parameter]
    public int DesiredImageWidth { get; set; } = 1024;

    [Inject]
    public IWebcamUtils WebcamUtils { get; set; }

    [Inject]
    public IDialogService DialogService { get; set; }

    [Parameter]
    [EditorRequired]
    public EventCallback<byte[]> OnPictureCaptured { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "canvas");
        builder.AddAttribute(1, "id", canvasId.ToString());
        // The canvas is hidden and sized like the video, so a captured frame keeps the displayed
        // dimensions.
        builder.AddAttribute(2, "class", "d-none");
        builder.AddAttribute(3, "width", DesiredImageWidth);
        builder.AddAttribute(4, "height", CalculatedImageHeight);
        builder.CloseElement();

        builder.OpenComponent<MudPaper>(6);
        builder.AddComponentParameter(7, "Elevation", 3);
        builder.AddComponentParameter(8, "Class", "pa-3");
        builder.AddAttribute(9, "ChildContent", (RenderFragment)(paper =>
        {
            paper.OpenComponent<MudText>(10);
            paper.AddComponentParameter(11, "Typo", Typo.h6);
            paper.AddAttribute(12, "ChildContent", (RenderFragment)(text =>
            {
                text.AddContent(13, "Click on the video to capture a picture");
            }));
            paper.CloseComponent();

            paper.OpenElement(15, "video");
            paper.AddAttribute(16, "id", videoId.ToString());
            paper.AddAttribute(
                17,
                "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, CaptureAsync)
            );
            paper.AddAttribute(18, "width", DesiredImageWidth);
            paper.AddAttribute(19, "height", CalculatedImageHeight);
            paper.CloseElement();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // The callback is attached in OnInitialized, before the first render starts the video, so
        // it is in place before any capture can happen.
        WebcamUtils.OnPictureCaptured = HandlePictureCapturedAsync;
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
            await WebcamUtils.StartVideoAsync(videoId.ToString());
    }

    private async Task HandlePictureCapturedAsync(byte[] imageBytes)
    {
        // The bytes go to the review modal as its ImageBytes parameter. The modal's boolean result
        // decides whether the parent hears about the picture.
        var approved = await DialogService.OpenAsync<
            WebcamCaptureImageReviewModal,
            bool
        >(new Dictionary<string, object> { ["ImageBytes"] = imageBytes }, true, false);

        if (!approved)
            return;

        await OnPictureCaptured.InvokeAsync(imageBytes);
    }

    private async Task CaptureAsync()
    {
        await WebcamUtils.GetFrameAsync(videoId.ToString(), canvasId.ToString());
    }

    /// <summary>
    /// Integer division truncates before the multiply. For 1024, 1024 / 16 = 64 and 64 * 9 = 576.
    /// For 1000, 1000 / 16 = 62, so the height is 558.
    /// </summary>
    private int CalculatedImageHeight => Convert.ToInt32((DesiredImageWidth / 16) * 9);

    /// <summary>
    /// Stops the stream started in OnAfterRenderAsync, using the same video element id.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        GC.SuppressFinalize(this);
        await WebcamUtils.StopVideoAsync(videoId.ToString());
    }
}
