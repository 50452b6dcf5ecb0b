/*
 * Drives a webcam preview and still capture through a lazily imported JavaScript module, and hands
 * captured images back to .NET callers. StartVideoAsync and StopVideoAsync call the module with a
 * video element id. GetFrameAsync passes a reference to this instance so the script can call
 * ProcessImage, which decodes the data URI through IFileUtils and forwards the bytes to
 * OnPictureCaptured. Script failures surface as MudBlazor message boxes rather than exceptions,
 * and disposal releases the module only if it was loaded.
 */
using Microsoft.JSInterop;
using MudBlazor;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;

namespace MemberManager.Blazor.Shared.JsInterop;

public class WebcamUtils : IWebcamUtils, IAsyncDisposable
{
    private readonly ILogger<WebcamUtils> logger;
    private readonly IDialogService dialogService;
    private readonly IFileUtils fileUtils;
    private readonly Lazy<Task<IJSObjectReference>> loadModuleTask;

    public WebcamUtils(IJSRuntime jsRuntime, ILogger<WebcamUtils> logger, IDialogService dialogService, IFileUtils fileUtils)
    {
        ArgumentNullException.ThrowIfNull(jsRuntime);
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        this.dialogService = dialogService ?? throw new ArgumentNullException(nameof(dialogService));
        this.fileUtils = fileUtils ?? throw new ArgumentNullException(nameof(fileUtils));

        // The module is imported on the first webcam call, and that one task is reused by every
        // later call on this instance.
        loadModuleTask = new Lazy<Task<IJSObjectReference>>(() => jsRuntime.InvokeAsync<IJSObjectReference>("import", "./_content/MemberManager.Blazor.Shared/WebcamUtils.js").AsTask());
    }

    /// <inheritdoc />
    public async Task StartVideoAsync(string videoElementId)
    {
        if (string.IsNullOrWhiteSpace(videoElementId))
        {
            throw new ArgumentNullException(nameof(videoElementId));
        }

        var jsObjectRef = await loadModuleTask.Value;

        try
        {
            await jsObjectRef.InvokeVoidAsync("startVideo", videoElementId);
        }
        catch (JSException)
        {
            // Only JSException is caught and replaced with a fixed explanatory message; other
            // failures, such as the module import awaited before the try, propagate to the caller.
            await dialogService.ShowMessageBox("Webcam Utility Error", $"Couldn't start the webcam. This can happen if it is " +
                $"in use by another browser tab or video conferencing program, or if webcam permissions have been denied. " +
                $"You can try reloading the website, or try unplugging and plugging in your webcam.");
        }
    }

    /// <inheritdoc />
    public async Task GetFrameAsync(string videoElementId, string canvasElementId)
    {
        if (string.IsNullOrWhiteSpace(videoElementId))
        {
            throw new ArgumentNullException(nameof(videoElementId));
        }

        if (string.IsNullOrWhiteSpace(canvasElementId))
        {
            throw new ArgumentNullException(nameof(canvasElementId));
        }

        var jsObjectRef = await loadModuleTask.Value;

        try
        {
            // DotNetObjectReference.Create(this) lets the script call back into this instance;
            // ProcessImage is marked JSInvokable for that purpose.
            await jsObjectRef.InvokeVoidAsync("getFrame", videoElementId, canvasElementId, DotNetObjectReference.Create(this));
        }
        catch (JSException e)
        {
            await dialogService.ShowMessageBox("Webcam Utility Error", e.Message);
        }
    }

    /// <inheritdoc />
    [JSInvokable, SuppressMessage("Performance", "CA1822:Mark members as static", Justification = "This method is invoked by JavaScript, so cannot be static."),
        SuppressMessage("Major Code Smell", "S3242:Methods should not have unnecessarily broad parameter types", Justification = "Actual parameter is defined in JS, so cannot use more specific type.")]
    public async Task ProcessImage(string imageString)
    {
        // Blank input is ignored silently, so neither a handler call nor a message box occurs.
        if (string.IsNullOrWhiteSpace(imageString))
        {
            return;
        }

        try
        {
            var imageBytes = fileUtils.ConvertDataUriToByteArray(imageString);

            // With no subscriber, the decoded bytes are discarded after a successful decode.
            if (OnPictureCaptured is not null)
            {
                await OnPictureCaptured(imageBytes);
            }
        }
        catch (FormatException)
        {
            // A FormatException from the base64 decode lands here, as does any FormatException
            // thrown by the OnPictureCaptured handler.
            await dialogService.ShowMessageBox("Webcam Utility Error", "The data returned from the Media API did not return a properly formatted value to convert to an image.");
        }
    }

    /// <inheritdoc />
    public async Task StopVideoAsync(string videoElementId)
    {
        if (string.IsNullOrWhiteSpace(videoElementId))
        {
            throw new ArgumentNullException(nameof(videoElementId));
        }

        var jsObjectRef = await loadModuleTask.Value;

        try
        {
            await jsObjectRef.InvokeVoidAsync("stopVideo", videoElementId);
        }
        catch (JSException e)
        {
            await dialogService.ShowMessageBox("Webcam Utility Error", e.Message);
        }
    }

    /// <inheritdoc />
    public Func<byte[], Task>? OnPictureCaptured { get; set; }

    public async ValueTask DisposeAsync()
    {
        GC.SuppressFinalize(this);

        // Only an already imported module is disposed, so disposing an unused instance makes no JS
        // call.
        if (loadModuleTask.IsValueCreated)
        {
            var jsObjectRef = await loadModuleTask.Value;
            await jsObjectRef.DisposeAsync();
        }
    }
}
