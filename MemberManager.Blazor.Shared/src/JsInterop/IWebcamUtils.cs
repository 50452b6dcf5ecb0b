namespace MemberManager.Blazor.Shared.JsInterop
{
    /// <summary>
    /// Defines utility methods for interacting with a HTML video element that can capture images
    /// from a video camera device.
    /// </summary>
    public interface IWebcamUtils : IAsyncDisposable
    {
        /// <summary>
        /// Gets or sets the async callback that will be invoked when a new picture is available
        /// from the camera.
        /// </summary>
        public Func<byte[], Task> OnPictureCaptured { get; set; }

        /// <summary>
        /// Starts video capturing for the video element that has the specified HTML ID.
        /// </summary>
        /// <param name="videoElementId">The HTML ID of the video element to start video for.</param>
        /// <returns>Returns an awaitable <see cref="Task" />.</returns>
        Task StartVideoAsync(string videoElementId);

        /// <summary>
        /// Gets the current frame from the video element as the result of user choosing to snap the picture.
        /// This function fires the <see cref="OnPictureCaptured" /> action that can be wired to.
        /// </summary>
        /// <param name="videoElementId">The HTML ID of the video element to get the frame from.</param>
        /// <param name="canvasElementId">The HTML ID of the canvas element to copy the frame to.</param>
        /// <returns>Returns an awaitable <see cref="Task" />.</returns>
        Task GetFrameAsync(string videoElementId, string canvasElementId);

        /// <summary>
        /// Stops video capture for the video element that has the specified HTML ID.
        /// </summary>
        /// <param name="videoElementId">The HTML ID of the video element to start video for.</param>
        /// <returns>Returns an awaitable <see cref="Task" />.</returns>
        Task StopVideoAsync(string videoElementId);
    }
}
