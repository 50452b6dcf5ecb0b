/*
 * Reads and updates data about a person through the person route and its sub-routes, such as
 * trades, courses, job history and out-of-work status. None of the routes carries an id, so which
 * person is returned is decided by the server. Each method is a single call to a base helper, on
 * the ServerApi client. UpdatePersonAsync is the only write: it sends a PersonMemberUpdateDto and
 * receives the full PersonDto.
 */
using MemberManager.Blazor.Shared.Services;
using MemberManager.Data.DataContracts.Accounting;
using MemberManager.Data.DataContracts.Person;
using MemberManager.MemberPortal.Client.Services.Interfaces;

namespace MemberManager.MemberPortal.Client.Services.Implementations
{
    public class PersonClient : ServerApiClientBase, IPersonClient
    {
        #region Constructor and Base Methods

        public PersonClient(IHttpClientFactory httpFactory)
            : base(httpFactory, "ServerApi")
        { }

        #endregion Constructor and Base Methods

        #region Code

        private const string BaseUrl = "person";

        public async Task<PersonDto> GetLoggedInPersonAsync()
        {
            // The bare base route returns the person record itself; the other reads use sub-routes
            // below person/.
            return await GetAsync<PersonDto>(BaseUrl);
        }

        public async Task<PersonDto> UpdatePersonAsync(PersonMemberUpdateDto personMemberUpdateDto)
        {
            // The request and response types differ: a member update DTO goes out and the full
            // PersonDto comes back.
            return await PutAsync<PersonMemberUpdateDto, PersonDto>(personMemberUpdateDto, BaseUrl);
        }

        public async Task<List<PersonTradeDto>> GetTradesAsync()
        {
            return await GetAsync<List<PersonTradeDto>>("person/trades");
        }

        public async Task<List<PersonTradeCertificationDto>> GetTradeCertificationsAsync()
        {
            return await GetAsync<List<PersonTradeCertificationDto>>("person/trade-certifications");
        }

        public async Task<List<PersonCourseDto>> GetCoursesAsync()
        {
            return await GetAsync<List<PersonCourseDto>>("person/courses");
        }

        public async Task<List<PersonEmploymentHistoryListItem>> GetJobHistoryAsync()
        {
            return await GetAsync<List<PersonEmploymentHistoryListItem>>("person/job-history");
        }

        public async Task<MemberPortalPersonOutOfWorkListStatusModel> GetOutOfWorkListStatusAsync()
        {
            return await GetAsync<MemberPortalPersonOutOfWorkListStatusModel>("person/out-of-work-list-status");
        }

        public async Task<PersonEligibleOutOfWorkListItem> GetEligibleOutOfWorkListItemAsync() 
        {
            return await GetAsync<PersonEligibleOutOfWorkListItem>("person/eligible-out-of-work-lists");
        }

        public async Task<List<PersonWithExpiringJobReadyTicketsListItem>> GetWeldersExpiringTicketsAsync()
        {
            return await GetAsync<List<PersonWithExpiringJobReadyTicketsListItem>>("person/expiring-tickets");
        }

        public async Task<PersonMemberInfoDto> GetMemberInfoAsync()
        {
            return await GetAsync<PersonMemberInfoDto>("person/member-info");
        }

        public async Task<PersonDuesAndFeesOutstandingModel> GetUnionFeesInfoAsync()
        {
            // Returns the same model type as PaymentsClient.GetFeesSummaryAsync, but from
            // person/union-fees-info instead of Payments/fees-summary.
            return await GetAsync<PersonDuesAndFeesOutstandingModel>("person/union-fees-info");
        }

        #endregion Helper Methods
    }
}
