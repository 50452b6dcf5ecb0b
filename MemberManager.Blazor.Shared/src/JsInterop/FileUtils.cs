/*
 * Moves file bytes between .NET and the browser and converts between byte arrays, base64 data URIs
 * and display strings. Download and open requests validate their arguments, then call functions in
 * a JavaScript module that is imported on first use and cached in a Lazy task. The conversion
 * helpers are pure .NET and never touch the module. GetFileExtensionFromDataUri builds on
 * GetMimeTypeFromDataUri, and disposal releases the module only if it was imported.
 */
using Microsoft.JSInterop;
using MudBlazor;

namespace MemberManager.Blazor.Shared.JsInterop;

/// <inheritdoc />
public class FileUtils : IAsyncDisposable, IFileUtils
{
    private readonly IDialogService dialogService;
    private readonly Lazy<Task<IJSObjectReference>> loadModuleTask;

    public FileUtils(IJSRuntime jsRuntime, IDialogService dialogService)
    {
        ArgumentNullException.ThrowIfNull(jsRuntime);
        this.dialogService = dialogService ?? throw new ArgumentNullException(nameof(dialogService));

        // The import runs only when Value is first read, and every later call awaits the same
        // task, so the module is loaded once per instance.
        loadModuleTask = new Lazy<Task<IJSObjectReference>>(() => jsRuntime.InvokeAsync<IJSObjectReference>("import", "./_content/MemberManager.Blazor.Shared/FileUtils.js").AsTask());
    }

    /// <inheritdoc />
    public async ValueTask DownloadFileAsync(string mimeType, byte[] fileData, string fileName)
    {
        if (string.IsNullOrWhiteSpace(mimeType))
        {
            throw new ArgumentNullException(nameof(mimeType));
        }

        ArgumentNullException.ThrowIfNull(fileData);
        if (fileData.Length == 0)
        {
            throw new ArgumentException("fileData is a 0 length byte array.", nameof(fileData));
        }

        if (string.IsNullOrWhiteSpace(fileName))
        {
            throw new ArgumentNullException(nameof(fileName));
        }

        var jsObjectRef = await loadModuleTask.Value;
        await jsObjectRef.InvokeVoidAsync("downloadFile", mimeType, fileData, fileName);
    }

    /// <inheritdoc />
    public async ValueTask OpenFileAsync(string mimeType, byte[] fileData)
    {
        if (string.IsNullOrWhiteSpace(mimeType))
        {
            throw new ArgumentNullException(nameof(mimeType));
        }

        ArgumentNullException.ThrowIfNull(fileData);
        if (fileData.Length == 0)
        {
            throw new ArgumentException("fileData is a 0 length byte array.", nameof(fileData));
        }

        var jsObjectRef = await loadModuleTask.Value;
        // The script's returned string is treated as an error message: a blank value means
        // success, and anything else is shown to the user.
        var messageBoxContent = await jsObjectRef.InvokeAsync<string>("openFile", mimeType, fileData);

        if (!string.IsNullOrWhiteSpace(messageBoxContent))
        {
            await dialogService.ShowMessageBox("Error Opening File", messageBoxContent);
        }
    }

    /// <inheritdoc />
    public string ConvertFileDataToDataUri(byte[] fileData, string mimeType = "image/png")
    {
        ArgumentNullException.ThrowIfNull(fileData);
        if (fileData.Length == 0)
        {
            throw new ArgumentException("fileData is a 0 length byte array.", nameof(fileData));
        }

        var base64 = Convert.ToBase64String(fileData);
        return $"data:{mimeType};base64,{base64}";
    }

    /// <inheritdoc />
    public byte[] ConvertDataUriToByteArray(string dataUri)
    {
        if (string.IsNullOrWhiteSpace(dataUri))
        {
            throw new ArgumentNullException(nameof(dataUri));
        }

        // Takes everything after the first comma; with no comma IndexOf gives -1, so the whole
        // string is decoded as base64.
        var base64 = dataUri[(dataUri.IndexOf(',') + 1)..];
        return Convert.FromBase64String(base64);
    }

    /// <inheritdoc />
    public string GetMimeTypeFromDataUri(string dataUri)
    {
        if (string.IsNullOrWhiteSpace(dataUri))
        {
            throw new ArgumentNullException(nameof(dataUri));
        }

        // For "data:image/png;base64,AAAA" the start is 5 and the first ';' is at 14, giving
        // length 9 and "image/png"; without a ';' after the ':' the length is negative and
        // Substring throws.
        var startPosition = dataUri.IndexOf(':') + 1;
        var subStringLength = dataUri.IndexOf(';') - startPosition;

        return dataUri.Substring(startPosition, subStringLength);
    }

    /// <inheritdoc />
    public string GetFileExtensionFromDataUri(string dataUri)
    {
        if (string.IsNullOrWhiteSpace(dataUri))
        {
            throw new ArgumentNullException(nameof(dataUri));
        }

        var mimeType = GetMimeTypeFromDataUri(dataUri);
        // Takes the subtype after '/', so "image/png" gives "png"; with no '/' the whole MIME type
        // is returned.
        var startPosition = mimeType.IndexOf('/') + 1;
        var result = mimeType[startPosition..];

        return result;
    }

    /// <inheritdoc />
    public string? ConvertFileSizeToHumanReadable(long? byteCount)
    {
        if (!byteCount.HasValue)
        {
            return null;
        }

        string[] suffixes = ["B", "KB", "MB", "GB", "TB"];
        var i = 0;
        var size = (double)byteCount.Value;
        // Divides by 1024 until the size is below 1024 or the unit reaches TB, so 1536 becomes 1.5
        // KB; negative counts never enter the loop and stay in B.
        while (size >= 1024 && i < suffixes.Length - 1)
        {
            i++;
            size /= 1024;
        }

        return $"{size:0.##} {suffixes[i]}";
    }

    /// <inheritdoc />
    public async ValueTask DisposeAsync()
    {
        GC.SuppressFinalize(this);

        // Checking IsValueCreated avoids starting an import just to dispose it.
        if (loadModuleTask.IsValueCreated)
        {
            var jsObjectRef = await loadModuleTask.Value;
            await jsObjectRef.DisposeAsync();
        }
    }
}
