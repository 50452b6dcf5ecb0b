/*
 * Declares one anonymous, argument-free fetch of the portal's document list.
 */
using MemberManager.Data.DataContracts.CMS;

namespace MemberManager.MemberPortal.Client.Services.Interfaces;

public interface IMemberPortalDocumentClientAnonymous
{
    Task<List<MemberPortalDocumentDto>> GetMemberPortalDocumentsAsync();
}
