/*
 * Sends a change-password model for the current user and gets a model back.
 */
using MemberManager.Data.DataContracts;

namespace MemberManager.MemberPortal.Client.Services.Interfaces;

public interface ICurrentUserClient
{
    Task<ChangePasswordModel> UpdateCurrentUserPasswordAsync(ChangePasswordModel model);
}
