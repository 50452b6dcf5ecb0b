/*
 * Declares one argument-free async fetch of the member portal configuration.
 */
using MemberManager.Common.Configuration;

namespace MemberManager.MemberPortal.Client.Services.Interfaces;

public interface IConfigurationClient
{
    Task<MemberPortalConfigurationDto> GetConfigurationAsync();
}
