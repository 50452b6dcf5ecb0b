/*
 * Declares asynchronous get, create and update of one registrant trade record, each returning a
 * RegistrantTradeDto; get takes no identifier.
 */
using MemberManager.Data.DataContracts.Web;

namespace MemberManager.MemberPortal.Client.Services.Interfaces
{
    public interface IRegistrantTradesClient 
    {
        Task<RegistrantTradeDto> GetRegistrantTradeRecordAsync();
        Task<RegistrantTradeDto> CreateRegistrantTradeAsync(RegistrantTradeDto registrantTradeDto);
        Task<RegistrantTradeDto> UpdateRegistrantTradeAsync(RegistrantTradeDto registrantTradeDto);
    }
}
