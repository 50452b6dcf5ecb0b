/*
 * Records a change of a person's primary trade classification, with flags for whether it was the
 * initial trade or an override, and the earliest time a further change is allowed.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Person;

public class PersonPrimaryTradeHistoryDto
{
    public Guid PersonPrimaryTradeHistoryId { get; set; }

    /// <summary>
    /// PersonId is nullable so that a missing ID fails [Required] instead of passing as Guid.Empty.
    /// </summary>
    [Required]
    public Guid? PersonId { get; set; }

    [Required]
    [Display(Name = "Trade Classification")]
    public int? TradeClassificationTypeId { get; set; }

    public bool IsInitialPrimaryTrade { get; set; }
    public bool IsPrimaryTradeOverride { get; set; }

    /// <summary>
    /// A reason is required only for overrides. Ordinary and initial trade records may leave it
    /// empty, though it is still limited to 400 characters.
    /// </summary>
    [RequiredIf(nameof(IsPrimaryTradeOverride), true, ErrorMessage = "Please provide a reason for overriding the primary trade.")]
    [StringLength(400)]
    public string OverrideReason { get; set; }

    public DateTimeOffset CreatedOn { get; set; }
    public string CreatedBy { get; set; }

    /// <summary>
    /// The minimum date required before a primary trade change is permitted
    /// </summary>
    public DateTimeOffset MinimumDateBeforePrimaryTradeChangePermitted { get; set; }
}
