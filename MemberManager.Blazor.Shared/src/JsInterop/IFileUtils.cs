namespace MemberManager.Blazor.Shared.JsInterop
{
    /// <summary>
    /// Defines methods for working with files.
    /// </summary>
    public interface IFileUtils
    {
        /// <summary>
        /// Downloads a file to local machine.
        /// </summary>
        /// <param name="mimeType">The file content type (e.g. "image/jpeg").</param>
        /// <param name="fileData">The file bytes.</param>
        /// <param name="fileName">The name of the file to save.</param>
        ValueTask DownloadFileAsync(string mimeType, byte[] fileData, string fileName);

        /// <summary>
        /// Opens a file with default OS handler. Useful when the file data is known to be
        /// an image type and the browser will display the image without a file extension.
        /// </summary>
        /// <param name="mimeType">The file content type (e.g. "image/jpeg").</param>
        /// <param name="fileData">The file bytes.</param>
        ValueTask OpenFileAsync(string mimeType, byte[] fileData);

        /// <summary>
        /// Converts a file's raw bytes to a "data URI" string that can be used to render images
        /// in the browser using the HTML image element.
        /// </summary>
        /// <param name="fileData">The file bytes.</param>
        /// <param name="mimeType">The file content type (e.g. "image/jpeg").</param>
        /// <returns>Returns a data URI the can be used to display the image data in the browser.</returns>
        string ConvertFileDataToDataUri(byte[] fileData, string mimeType = "image/png");

        /// <summary>
        /// Converts a data URI string back to raw file data (byte array).
        /// </summary>
        /// <param name="dataUri">The data URI to convert.</param>
        /// <returns>Returns the original raw file data from which the data URI was created.</returns>
        byte[] ConvertDataUriToByteArray(string dataUri);

        /// <summary>
        /// Gets the MIME type from a data URI.
        /// </summary>
        /// <param name="dataUri">The data URI.</param>
        /// <returns>Returns the data URI's MIME type.</returns>
        string GetMimeTypeFromDataUri(string dataUri);

        /// <summary>
        /// Gets the file extension from a data URI.
        /// </summary>
        /// <param name="dataUri">The data URI from which to derive a file extension.</param>
        /// <returns>Returns a file extension (without the dot) that corresponds to
        /// the data URI's MIME type.</returns>
        string GetFileExtensionFromDataUri(string dataUri);

        /// <summary>
        /// Converts file size in bytes to human-readable string.
        /// </summary>
        /// <param name="byteCount">The file byte count.</param>
        /// <returns>Returns a human-readable string represent the file size.</returns>
        string ConvertFileSizeToHumanReadable(long? byteCount);
    }
}
