/*
 * Submits an out-of-work registration DTO and returns a DTO of the same type.
 */
using MemberManager.Data.DataContracts.Dispatch;

namespace MemberManager.MemberPortal.Client.Services.Interfaces;

public interface IOutOfWorkRegistrationsClient
{
    Task<OutOfWorkRegistrationDto> CreateOutOfWorkRegistrationAsync(OutOfWorkRegistrationDto model);
}
