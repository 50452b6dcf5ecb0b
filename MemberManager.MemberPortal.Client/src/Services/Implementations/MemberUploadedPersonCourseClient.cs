/*
 * Sends member-uploaded course records to the server API under the MemberUploadedPersonCourse
 * route and reads them back. Create and update share one multipart builder. That builder copies
 * the DTO, moves any stored document bytes into a file part and sends the rest as a JSON part.
 * Reads and delete build their URLs from the record id. Every call goes through the base class
 * helpers, on the client whose name the constructor hands to the base.
 */
using System.IO;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Runtime.CompilerServices;
using MemberManager.Blazor.Shared.Services;
using MemberManager.Data.DataContracts.Web;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using Newtonsoft.Json;

namespace MemberManager.MemberPortal.Client.Services.Implementations
{
    public class MemberUploadedPersonCourseClient : ServerApiClientBase, IMemberUploadedPersonCourseClient
    {
        #region Constructor and Base Methods

        public MemberUploadedPersonCourseClient(IHttpClientFactory httpFactory)
            : base(httpFactory, "ServerApi")
        { }

        #endregion Constructor and Base Methods

        #region Code

        private const string BaseUrl = "MemberUploadedPersonCourse";

        public async Task<MemberUploadedPersonCourseDto> CreatePersonCourseAsync(
            MemberUploadedPersonCourseDto memberUploadedPersonCourse)
        {
            var content = BuildMultipartFormDataContentFromPersonCourseDto(memberUploadedPersonCourse);
            return await PostAsync<MemberUploadedPersonCourseDto>(content, BaseUrl);
        }

        public async Task<MemberUploadedPersonCourseDto> UpdatePersonCourseAsync(MemberUploadedPersonCourseDto memberUploadedPersonCourse)
        {
            var content = BuildMultipartFormDataContentFromPersonCourseDto(memberUploadedPersonCourse);
            return await PutAsync<MemberUploadedPersonCourseDto>(content, BaseUrl);
        }

        public async Task<List<MemberUploadedPersonCourseDto>> GetMemberUploadedPersonCoursesAsync()
        {
            return await GetAsync<List<MemberUploadedPersonCourseDto>>(BaseUrl);
        }

        public async Task<MemberUploadedPersonCourseDto> GetMemberUploadedPersonCourseAsync(Guid memberUploadedPersonCourseId)
        {
            // A single record is read from the course sub-route, while delete below addresses the
            // same id directly under the base route.
            return await GetAsync<MemberUploadedPersonCourseDto>($"{BaseUrl}/course/{memberUploadedPersonCourseId}");
        }

        public Task DeleteMemberUploadedPersonCourseAsync(Guid memberUploadedPersonCourseId)
        {
            return DeleteAsync($"{BaseUrl}/{memberUploadedPersonCourseId}");
        }
        #endregion Code

        #region Helper Methods

        /// <summary>
        /// Builds the body shared by create and update: an optional file part named DocumentData,
        /// followed by a part named JsonData holding the DTO. A null DTO is rejected before
        /// anything is allocated.
        /// </summary>
        private MultipartFormDataContent BuildMultipartFormDataContentFromPersonCourseDto(MemberUploadedPersonCourseDto personCourse)
        {
            if (personCourse == null)
            {
                throw new ArgumentNullException(nameof(personCourse));
            }

            var content = new MultipartFormDataContent();

            // Create a copy so the thumbnail is not modified by the server. This is to support automatic updating the
            // certification documents and uploading new versions with the original thumbnail.
            var json = JsonConvert.SerializeObject(personCourse);
            // The round trip through Newtonsoft yields a separate object, so clearing DocumentData
            // below leaves the caller's DTO with its bytes. Only properties that Newtonsoft
            // serializes survive into the copy.
            var copy = JsonConvert.DeserializeObject<MemberUploadedPersonCourseDto>(json);

            // Process the StoredDocument as a separate multipart form data item
            if (copy.StoredDocument != null && copy.StoredDocument.HasDocumentData)
            {
                // MemoryStream wraps the existing array without copying it, so the stream still
                // holds the bytes after the property is set to null.
                var fileStream = new MemoryStream(copy.StoredDocument.DocumentData);
                var streamContent = new StreamContent(fileStream);
                streamContent.Headers.ContentType = new MediaTypeHeaderValue(Common.DocumentTypeLookup.GetMimeTypeFromFileName(copy.StoredDocument.DocumentFileName));

                content.Add(streamContent, "DocumentData", copy.StoredDocument.DocumentFileName);

                copy.StoredDocument.DocumentData = null; // No need to serialize the same data twice in the JSON parameter below.
            }

            var jsonContent = JsonContent.Create(copy);
            // The JSON part is added in every case, so a DTO without document data produces a body
            // with this single part.
            content.Add(jsonContent, "JsonData");
            return content;
        }

        #endregion Helper Methods
    }
}
