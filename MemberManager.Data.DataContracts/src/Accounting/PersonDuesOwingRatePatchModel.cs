/*
 * Request to change the rate on one dues owing charge. Both ids must be non-empty, and Rate must
 * be present and at least 0.01.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;
namespace MemberManager.Data.DataContracts.Accounting;
public class PersonDuesOwingRatePatchModel
{
    [GuidRequired]
    public Guid PersonId { get; set; }
    [GuidRequired]
    public Guid PersonDuesOwingId { get; set; }
    [Required]
    [Range(0.01, Double.MaxValue, ErrorMessage = "The minimum rate is $0.01")]
    public decimal? Rate { get; set; }
}
