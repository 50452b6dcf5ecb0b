/*
 * Posts a new out-of-work registration to the OutOfWorkRegistrations route and returns the DTO the
 * server sends back. The constructor defaults to the ServerApi client name but lets a caller pass
 * another name to the base class.
 */
using MemberManager.Blazor.Shared.Services;
using MemberManager.Data.DataContracts.Dispatch;
using MemberManager.MemberPortal.Client.Services.Interfaces;

namespace MemberManager.MemberPortal.Client.Services.Implementations
{
    public class OutOfWorkRegistrationsClient : ServerApiClientBase, IOutOfWorkRegistrationsClient
    {
        #region Constructor and Base Methods

        public OutOfWorkRegistrationsClient(IHttpClientFactory httpFactory, string clientNameToCreate = "ServerApi")
            : base(httpFactory, clientNameToCreate)
        { }

        #endregion Constructor and Base Methods

        #region Code

        private const string BaseUrl = "OutOfWorkRegistrations";

        public async Task<OutOfWorkRegistrationDto> CreateOutOfWorkRegistrationAsync(OutOfWorkRegistrationDto model)
        {
            return await PostAsync<OutOfWorkRegistrationDto, OutOfWorkRegistrationDto>(model, BaseUrl);
        }

        #endregion Helper Methods
    }
}
