/*
 * Extends a trade type with its list of classifications, validating each entry and requiring at
 * least one.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Shared;

public class TradeTypeSettingsDto : TradeTypeDto
{
    public TradeTypeSettingsDto()
    {
        Classifications = new List<TradeClassificationTypeDto>();
    }

    [ValidateComplexType]
    [MinLength(1, ErrorMessage = "The trade must have at least one trade classification")]
    [Display(Name = "Classifications")]
    public List<TradeClassificationTypeDto> Classifications { get; set; }

    /// <summary>
    /// Returns 0 when the list is null as well as when it is empty, so callers need no null check.
    /// </summary>
    public int ClassificationCount
        => Classifications == null || !Classifications.Any() ? 0 : Classifications.Count;
}
