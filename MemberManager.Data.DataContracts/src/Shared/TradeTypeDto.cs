/*
 * A trade type lookup: a required name of up to 50 characters, plus flags for welder trades,
 * activity, portal visibility and an apprenticeship program at the lodge.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Shared;

public class TradeTypeDto
{
    public int TradeTypeId { get; set; }

    [StringLength(50)]
    [Required(AllowEmptyStrings = false)]
    [Display(Name = "Trade Name")]
    public string TradeName { get; set; }

    public bool IsWelderTrade { get; set; }

    public bool IsActive { get; set; }

    public bool IsShownOnMemberPortal { get; set; }

    public bool IsShownOnEmployerPortal { get; set; }

    public bool HasApprenticeshipProgramAtLodge { get; set; }
}
