/*
 * Choice of a waive reason: the reason id is required, and the free-text other reason is optional.
 */
using System.ComponentModel.DataAnnotations;
namespace MemberManager.Data.DataContracts.Accounting;
public class UnionFeesWaiveReasonSelectionModel
{
    [Required]
    [Display(Name = "Waive Reason")]
    public int? UnionFeesWaiveReasonId { get; set; }
    [StringLength(400)]
    public string? OtherUnionFeesWaiveReason { get; set; }
}
