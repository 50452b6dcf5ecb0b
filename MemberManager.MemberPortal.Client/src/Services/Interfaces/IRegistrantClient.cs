/*
 * Declares asynchronous reads and writes of one registrant record and its photo; none of them
 * takes an identifier for whom they address.
 */
using MemberManager.Data.DataContracts.Web;

namespace MemberManager.MemberPortal.Client.Services.Interfaces
{
    public interface IRegistrantClient
    {
        Task<RegistrantDto> GetRegistrantRecordAsync();
        Task<byte[]> GetRegistrantProfilePhotoAsync();
        Task<RegistrantDto> UpdateRegistrationAsync(RegistrantDto registrantDto);
        Task<RegistrantDto> SubmitRegistrationAsync();
    }
}
