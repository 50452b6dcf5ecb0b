/*
 * The shared content of one CMS revision. RevisionId is the value matched against an item's
 * RevisionIdToDisplay. ContentBody has no length limit.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.CMS;

public abstract class CmsContentDtoBase : AuditInformationDtoBase
{
    public int RevisionId { get; set; }

    [StringLength(400)]
    public string ContentTitle { get; set; }

    [StringLength(1000)]
    public string ContentSummary { get; set; }

    public string ContentBody { get; set; }
}
