namespace MemberManager.Blazor.Shared.Services.Interfaces
{
    /// <summary>
    /// Defines methods for downloading stored documents from the API server.
    /// </summary>
    public interface IStoredDocumentDownloadService
    {
        /// <summary>
        /// Downloads the thumbnail for the document from the server.
        /// </summary>
        /// <param name="documentId">The ID of the document to download a thumbnail for.</param>
        /// <returns>Returns an awaitable <see cref="Task" />.</returns>
        Task<byte[]> DownloadDocumentThumbnailAsync(Guid documentId);

        /// <summary>
        /// Downloads the document with the specified ID.
        /// </summary>
        /// <param name="documentId">The ID of the document to download.</param>
        /// <returns>Returns an awaitable <see cref="Task" />.</returns>
        Task<byte[]> DownloadDocumentAsync(Guid documentId);

        /// <summary>
        /// Downloads a document as a <see cref="MemoryStream" /> instance.
        /// </summary>
        /// <param name="documentId">The ID of the document to download.</param>
        /// <returns>Returns an awaitable <see cref="Task" />.</returns>
        Task<MemoryStream> DownloadDocumentToStreamAsync(Guid documentId);
    }
}
