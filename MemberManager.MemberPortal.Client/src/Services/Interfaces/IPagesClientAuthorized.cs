/*
 * Authorized counterpart of the anonymous pages client, with the same two lookups by category and
 * page id.
 */
using MemberManager.Data.DataContracts.CMS;

namespace MemberManager.MemberPortal.Client.Services.Interfaces;

public interface IPagesClientAuthorized
{
    Task<List<MemberPortalPageListItem>> GetPagesByCategoryIdAsync(int pageCategoryId);

    Task<MemberPortalPageListItem> GetPageAsync(int pageCategoryId, Guid pageId);
}
