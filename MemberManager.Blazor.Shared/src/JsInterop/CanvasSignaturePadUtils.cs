/*
 * Wraps a JavaScript signature pad attached to an HTML canvas so Blazor code can read signatures
 * as image bytes, clear them and be notified when they change. The JS module is imported lazily on
 * the first bind. BindToCanvasAsync must succeed before any other pad call, because those calls go
 * through EnsureSignaturePadReference, which throws until a pad reference exists. Strokes finished
 * in the browser come back through the JS-invokable OnEndStroke, and clearing the pad also
 * notifies subscribers, with null. Data URLs returned from the browser are turned into bytes by
 * the injected file utility.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using MudBlazor;

namespace MemberManager.Blazor.Shared.JsInterop;

public class CanvasSignaturePadUtils : ICanvasSignaturePadUtils
{
    private readonly ILogger<CanvasSignaturePadUtils> logger;
    private readonly IDialogService dialogService;
    private readonly IFileUtils fileUtils;
    /// <summary>
    /// The JS module is imported once, on first access to Value; every later caller awaits the same
    /// task.
    /// </summary>
    private readonly Lazy<Task<IJSObjectReference>> loadModuleTask;
    /// <summary>
    /// Null until BindToCanvasAsync succeeds; a non-null value means this instance is bound and
    /// must not be bound again.
    /// </summary>
    private IJSObjectReference? signaturePadReference;

    public CanvasSignaturePadUtils(ILogger<CanvasSignaturePadUtils> logger, IJSRuntime jsRuntime,
        IDialogService dialogService, IFileUtils fileUtils)
    {
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        if (jsRuntime is null) throw new ArgumentNullException(nameof(jsRuntime));
        this.dialogService = dialogService ?? throw new ArgumentNullException(nameof(dialogService));
        this.fileUtils = fileUtils ?? throw new ArgumentNullException(nameof(fileUtils));

        loadModuleTask = new Lazy<Task<IJSObjectReference>>(() => jsRuntime
            .InvokeAsync<IJSObjectReference>("import", "./_content/MemberManager.Blazor.Shared/CanvasSignaturePadUtils.js")
            .AsTask());
    }

    /// <summary>
    /// Called with the new image bytes after a stroke ends and with null after ClearAsync; a null
    /// delegate is skipped.
    /// </summary>
    public Func<byte[]?, Task> OnSignatureDataAvailable
    {
        get;
        set;
    }


    public async Task BindToCanvasAsync(string canvasElementId)
    {
        if (string.IsNullOrWhiteSpace(canvasElementId))
            throw new ArgumentNullException(nameof(canvasElementId));

        if (signaturePadReference is not null)
        {
            logger.LogError("This instance of CanvasSignaturePadUtils is already bound to a canvas.");
            throw new InvalidOperationException("This instance of CanvasSignaturePadUtils is already bound to a canvas.");
        }

        var module = await loadModuleTask.Value;

        try
        {
            await module.InvokeVoidAsync("ensureSignaturePadScriptIsLoaded");
        }
        catch (Exception ex)
        {
            logger.LogCritical(ex, "Received error ensuring SignaturePad script is loaded");
            // If the script fails to load, the user is told and the method returns without
            // binding, so later pad calls throw from EnsureSignaturePadReference.
            await dialogService.ShowMessageBox("Signature Pad Utility Error",
                "The script for the signature pad is not loaded.",
                "OK");
            return;
        }

        try
        {
            // Passing a DotNetObjectReference lets the JS module call back into OnEndStroke; if
            // this call fails, the error is only logged and the instance stays unbound.
            signaturePadReference = await module.InvokeAsync<IJSObjectReference>("getSignaturePadInstance",
                canvasElementId, DotNetObjectReference.Create(this));
        }
        catch (Exception ex)
        {
            logger.LogCritical(ex, "Received error binding SignaturePad to HTML canvas");
        }
    }

    public async Task<byte[]?> GetImageBytesAsync()
    {
        EnsureSignaturePadReference();

        // An empty pad yields null rather than an image of a blank canvas.
        if (await IsEmptyAsync())
            return null;

        string? dataUrlString = await signaturePadReference!.InvokeAsync<string>("toDataURL");

        return fileUtils.ConvertDataUriToByteArray(dataUrlString);
    }

    [JSInvokable]
    public async Task OnEndStroke(string? dataUrl)
    {
        byte[]? image = fileUtils.ConvertDataUriToByteArray(dataUrl);

        if (OnSignatureDataAvailable is not null)
            await OnSignatureDataAvailable((image));
    }

    public async Task<byte[]?> GetImageBytesAsync(string desiredImageMimeType)
    {
        if (string.IsNullOrWhiteSpace(desiredImageMimeType))
            throw new ArgumentNullException(nameof(desiredImageMimeType));

        EnsureSignaturePadReference();

        if (await IsEmptyAsync())
            return null;

        string? dataUrlString = await signaturePadReference!.InvokeAsync<string>("toDataURL", desiredImageMimeType);

        return fileUtils.ConvertDataUriToByteArray(dataUrlString);
    }

    public async Task ClearAsync()
    {
        EnsureSignaturePadReference();

        await signaturePadReference!.InvokeVoidAsync("clear");

        if (OnSignatureDataAvailable is not null)
            await OnSignatureDataAvailable(null);

    }

    public async Task<bool> IsEmptyAsync()
    {
        EnsureSignaturePadReference();

        return await signaturePadReference!.InvokeAsync<bool>("isEmpty");
    }

    private void EnsureSignaturePadReference()
    {
        if (signaturePadReference is null)
        {
            throw new InvalidOperationException("This instance is not yet bound to a canvas. Call BindToCanvasAsync first.");
        }
    }
    public async ValueTask DisposeAsync()
    {
        GC.SuppressFinalize(this);

        // If the module was never requested, nothing was imported and there is nothing to release;
        // otherwise the pad is detached with off, then its reference and the module are disposed.
        if (loadModuleTask.IsValueCreated)
        {
            if (signaturePadReference is not null)
            {
                await signaturePadReference.InvokeVoidAsync("off");
                await signaturePadReference.DisposeAsync();
            }

            var module = await loadModuleTask.Value;
            await module.DisposeAsync();
        }
    }
}
