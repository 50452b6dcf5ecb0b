/*
 * Request naming the remittance to update; the id must be non-empty.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;
namespace MemberManager.Data.DataContracts.Accounting;
public class RemittanceUpdateModel
{
    [GuidRequired]
    public Guid RemittanceId { get; set; }
}
