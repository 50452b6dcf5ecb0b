/*
 * Lookup row for a member portal page category. It adds only its id to the simple lookup base.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MemberManager.Data.DataContracts.Shared
{
    public class MemberPortalPageCategoryDto : SimpleLookupDtoBase
    {
        public int MemberPortalPageCategoryId { get; set; }
    }
}
