/*
 * Declares asynchronous operations for reading and changing one person's records. No member takes
 * an identifier, so which person is meant must come from the implementation's own context.
 */
using MemberManager.Data.DataContracts.Accounting;
using MemberManager.Data.DataContracts.Person;

namespace MemberManager.MemberPortal.Client.Services.Interfaces
{
    public interface IPersonClient
    {
        Task<PersonDto> GetLoggedInPersonAsync();
        /// <summary>
        /// The only write here: it takes a narrower update object but returns a full PersonDto.
        /// </summary>
        Task<PersonDto> UpdatePersonAsync(PersonMemberUpdateDto personMemberUpdate);
        Task<List<PersonTradeDto>> GetTradesAsync();
        Task<List<PersonTradeCertificationDto>> GetTradeCertificationsAsync();
        Task<List<PersonCourseDto>> GetCoursesAsync();
        Task<List<PersonEmploymentHistoryListItem>> GetJobHistoryAsync();
        Task<MemberPortalPersonOutOfWorkListStatusModel> GetOutOfWorkListStatusAsync();
        Task<PersonEligibleOutOfWorkListItem> GetEligibleOutOfWorkListItemAsync();
        Task<List<PersonWithExpiringJobReadyTicketsListItem>> GetWeldersExpiringTicketsAsync();
        Task<PersonMemberInfoDto> GetMemberInfoAsync();
        Task<PersonDuesAndFeesOutstandingModel> GetUnionFeesInfoAsync();
    }
}
