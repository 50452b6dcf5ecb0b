namespace MemberManager.Blazor.Shared.JsInterop
{
    /// <summary>
    /// Defines utility methods for interacting with an HTML canvas element that has the
    /// canvas-signature-pad.js library associated with it.
    /// </summary>
    public interface ICanvasSignaturePadUtils : IAsyncDisposable
    {
        /// <summary>
        /// Gets or sets the async callback that will be invoked when new signature
        /// data is available from the signature pad. The callback will accept a
        /// byte array containing the updated signature data.
        /// </summary>
        public Func<byte[], Task> OnSignatureDataAvailable { get; set; }

        /// <summary>
        /// Binds to a canvas element with the specified HTML ID.
        /// </summary>
        /// <param name="canvasElementId">The HTML ID of the canvas element to bind to.</param>
        /// <returns>Returns an awaitable <see cref="Task" />.</returns>
        public Task BindToCanvasAsync(string canvasElementId);

        /// <summary>
        /// Gets the signature image as raw PNG bytes.
        /// </summary>
        /// <returns>Returns an awaitable <see cref="Task" /> whose value is
        /// a byte array containing the PNG image data.</returns>
        Task<byte[]> GetImageBytesAsync();

        /// <summary>
        /// Gets the signature image as raw image bytes.
        /// </summary>
        /// <param name="desiredImageMimeType">The desired image MIME type. Must be
        /// supported by the currently executing browser (e.g. image/png, image/jpeg,
        /// image/webp).</param>
        /// <returns>Returns an awaitable <see cref="Task" /> whose value is
        /// a byte array containing the PNG image data.</returns>
        Task<byte[]> GetImageBytesAsync(string desiredImageMimeType);

        /// <summary>
        /// Clears the signature pad.
        /// </summary>
        /// <returns>Returns an awaitable <see cref="Task" />.</returns>
        Task ClearAsync();

        /// <summary>
        /// Checks if the signature pad is empty. A signature pad is considered empty if the
        /// user has not drawn anything on it.
        /// </summary>
        /// <returns>Returns an awaitable <see cref="Task" /> whose value is <c>true</c>
        /// if the signature pad is empty or <c>false</c> otherwise.</returns>
        Task<bool> IsEmptyAsync();
    }
}
