using System.IO;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using MemberManager.Blazor.Shared.Services;
using MemberManager.Common;
using MemberManager.Data.DataContracts.Web;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using Newtonsoft.Json;

namespace MemberManager.MemberPortal.Client.Services.Implementations
{
    /// <summary>
    /// Creates and updates the registrant's trade record. The Journeyman and Red Seal certificate
    /// files, if present, are sent as separate file parts beside the JSON.
    /// </summary>
    public class RegistrantTradesClient : ServerApiClientBase, IRegistrantTradesClient
    {
        #region Constructor and Base Methods

        public RegistrantTradesClient(IHttpClientFactory httpFactory)
            : base(httpFactory, "ServerApi")
        { }

        #endregion Constructor and Base Methods

        #region Code

        private const string BaseUrl = "RegistrantTrades";

        public async Task<RegistrantTradeDto> GetRegistrantTradeRecordAsync()
        {
            return await GetAsync<RegistrantTradeDto>(BaseUrl);
        }

        public async Task<RegistrantTradeDto> CreateRegistrantTradeAsync(RegistrantTradeDto registrantTrade)
        {
            var content = BuildMultipartFormDataContentFromRegistrantTradeDto(registrantTrade);

            return await PostAsync<RegistrantTradeDto>(content, BaseUrl);
        }

        public async Task<RegistrantTradeDto> UpdateRegistrantTradeAsync(RegistrantTradeDto registrantTrade)
        {
            var content = BuildMultipartFormDataContentFromRegistrantTradeDto(registrantTrade);

            return await PutAsync<RegistrantTradeDto>(content, BaseUrl);
        }
        #endregion Code

        #region Helper Methods
        /// <summary>
        /// Builds up to three parts: "JourneymanBrowserFile", "RedSealBrowserFile" and "JsonData".
        /// A document without data adds no file part, and the server then gets only its JSON
        /// metadata.
        /// </summary>
        private MultipartFormDataContent BuildMultipartFormDataContentFromRegistrantTradeDto(RegistrantTradeDto registrantTrade)
        {
            if (registrantTrade == null)
            {
                throw new ArgumentNullException(nameof(registrantTrade));
            }

            var content = new MultipartFormDataContent();

            // Create a copy so the thumbnail is not modified by the server. This is to support automatic updating the
            // certification documents and uploading new versions with the original thumbnails.
            var json = JsonConvert.SerializeObject(registrantTrade);
            // Bytes are cleared only on this copy, so the caller's DTO keeps both documents
            // intact.
            var copy = JsonConvert.DeserializeObject<RegistrantTradeDto>(json);

            // Process the JourneymanFileDocument as a separate multipart form data item.
            if (copy.JourneymanFileDocument != null && copy.JourneymanFileDocument.HasDocumentData)
            {
                var fileStream = new MemoryStream(copy.JourneymanFileDocument.DocumentData);
                var streamContent = new StreamContent(fileStream);
                streamContent.Headers.ContentType = new MediaTypeHeaderValue(Common.DocumentTypeLookup.GetMimeTypeFromFileName(copy.JourneymanFileDocument.DocumentFileName));

                // The part names are what the server binds each file to; the two documents must
                // keep distinct names.
                content.Add(streamContent, "JourneymanBrowserFile", copy.JourneymanFileDocument.DocumentFileName);

                copy.JourneymanFileDocument.DocumentData = null; // No need to serialize the same data twice in the JSON parameter below.
            }

            // Process the RedSealFileDocument as a separate multipart form data item.
            if (copy.RedSealFileDocument != null && copy.RedSealFileDocument.HasDocumentData)
            {
                var fileStream = new MemoryStream(copy.RedSealFileDocument.DocumentData);
                var streamContent = new StreamContent(fileStream);
                streamContent.Headers.ContentType = new MediaTypeHeaderValue(Common.DocumentTypeLookup.GetMimeTypeFromFileName(copy.RedSealFileDocument.DocumentFileName));

                // Handled on its own, so either document can be sent without the other.
                content.Add(streamContent, "RedSealBrowserFile", copy.RedSealFileDocument.DocumentFileName);

                copy.RedSealFileDocument.DocumentData = null; // No need to serialize the same data twice in the JSON parameter below.
            }

            var jsonContent = JsonContent.Create(copy);
            content.Add(jsonContent, "JsonData");
            return content;
        }
        #endregion Helper Methods
    }
}
