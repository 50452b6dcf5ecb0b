/*
 * Downloads stored document contents from storeddocuments/{id}/contents on the ServerApi client,
 * either as a byte array or wrapped in a MemoryStream. Both forms read the whole body into memory
 * first. Thumbnail download is not offered here and throws NotSupportedException.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using MemberManager.Blazor.Shared.Services;
using MemberManager.Blazor.Shared.Services.Interfaces;
using MemberManager.Data.DataContracts.Web;
using MemberManager.Data.DataContracts.Person;
using MemberManager.Data.DataContracts.Dispatch;

namespace MemberManager.MemberPortal.Client.Services.Implementations
{
    /// <summary>
    /// Client service for downloading stored documents.
    /// </summary>
    public class StoredDocumentClient : ServerApiClientBase, IStoredDocumentDownloadService
    {
        #region Constructor and Base Methods

        public StoredDocumentClient(IHttpClientFactory httpFactory)
            : base(httpFactory, "ServerApi")
        { }

        #endregion Constructor and Base Methods

        #region Code

        private const string StoredDocumentBasePath = "storeddocuments";

        public Task<byte[]?> DownloadDocumentThumbnailAsync(Guid documentId)
        {
            // Every call throws synchronously, before any task is returned.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads the whole document into memory and returns its bytes.
        /// </summary>
        public async Task<byte[]?> DownloadDocumentAsync(Guid documentId)
        {
            return await HttpClient.GetByteArrayAsync($"{StoredDocumentBasePath}/{documentId}/contents");
        }

        public async Task<MemoryStream?> DownloadDocumentToStreamAsync(Guid documentId)
        {
            // GetByteArrayAsync throws on a non-success status, so neither download returns null
            // despite the nullable type. The stream starts at position zero.
            return new MemoryStream(await HttpClient.GetByteArrayAsync($"{StoredDocumentBasePath}/{documentId}/contents"));
        }

        #endregion Code
    }
}
