/*
 * Reads, updates and submits the registrant record against the registrant route, and fetches the
 * profile photo. Updates go as multipart form data carrying a single JsonData part. Submission is
 * a PUT with a null body that returns the updated record. The photo call talks to HttpClient
 * directly, so both a failed request and a no-content reply come back as null instead of an
 * exception.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using MemberManager.Blazor.Shared.Services;
using MemberManager.Common;
using MemberManager.Data.DataContracts;
using MemberManager.Data.DataContracts.Person;
using MemberManager.Data.DataContracts.Web;
using MemberManager.MemberPortal.Client.Services.Interfaces;

namespace MemberManager.MemberPortal.Client.Services.Implementations
{
    public class RegistrantClient : ServerApiClientBase, IRegistrantClient
    {
        #region Constructor and Base Methods

        public RegistrantClient(IHttpClientFactory httpFactory)
            : base(httpFactory, "ServerApi")
        { }
        #endregion Constructor and Base Methods

        #region Code

        private const string BaseUrl = "registrant";

        public async Task<RegistrantDto> GetRegistrantRecordAsync()
        {
            var model = await GetAsync<RegistrantDto>(BaseUrl);

            return model;
        }

        public async Task<byte[]?> GetRegistrantProfilePhotoAsync()
        {
            using (var response = await HttpClient.GetAsync($"{BaseUrl}/profile-photo"))
            {
                // Any non-success status and 204 No Content both yield null, so callers see a
                // missing photo and a failed request alike. The response is disposed on every
                // path.
                if (!response.IsSuccessStatusCode || response.StatusCode == System.Net.HttpStatusCode.NoContent)
                {
                    return null;
                }

                return await response.Content.ReadAsByteArrayAsync();
            }
        }

        public async Task<RegistrantDto> UpdateRegistrationAsync(RegistrantDto registrant)
        {
            var content = BuildMultipartFormDataContentFromRegistrantDto(registrant);
            return await PutAsync<RegistrantDto>(content, BaseUrl);
        }

        public async Task<RegistrantDto> SubmitRegistrationAsync()
        {
            // Null is sent as the body; the route alone asks for submission, and the updated
            // registrant comes back.
            return await PutAsync<object, RegistrantDto>(null, $"{BaseUrl}/submit-registration");
        }

        #endregion Code

        #region Helper Methods

        private MultipartFormDataContent BuildMultipartFormDataContentFromRegistrantDto(RegistrantDto registrant)
        {
            if (registrant == null)
            {
                throw new ArgumentNullException(BaseUrl);
            }

            var multipartContent = new MultipartFormDataContent();

            // Serialize the registrant to JSON for the "JsonData" parameter
            var jsonContent = CreateJsonStringContent(registrant);

            // Only the JSON part is added; unlike the course and trade builders, no file part is
            // split out of this DTO.
            multipartContent.Add(jsonContent, "JsonData");

            return multipartContent;
        }
        #endregion Helper Methods
    }
}
