/*
 * Authorized counterpart of the anonymous document client, with the same single fetch.
 */
using MemberManager.Data.DataContracts.CMS;

namespace MemberManager.MemberPortal.Client.Services.Interfaces;

public interface IMemberPortalDocumentClientAuthorized
{
    Task<List<MemberPortalDocumentDto>> GetMemberPortalDocumentsAsync();
}
