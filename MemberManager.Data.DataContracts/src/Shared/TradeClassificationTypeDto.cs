/*
 * A classification within a trade type, with validated names, owning trade and level, plus an
 * optional link to the classification it graduates to. Validation of the apprentice year depends
 * on the level flags derived at the bottom of the class.
 */
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Shared;

public class TradeClassificationTypeDto
{
    public int TradeClassificationTypeId { get; set; }

    [StringLength(50)]
    [Required(AllowEmptyStrings = false)]
    [Display(Name = "Classification Name")]
    public string TradeClassificationName { get; set; }

    [StringLength(10)]
    [Required(AllowEmptyStrings = false)]
    [Display(Name = "Short Name")]
    public string TradeClassificationShortForm { get; set; }

    [Required]
    [Display(Name = "Owning Trade Type")]
    public int? TradeTypeId { get; set; }

    [Display(Name = "Classification Level")]
    [Required(AllowEmptyStrings = false)]
    [StringLength(20)]
    public string TradeClassificationLevel { get; set; }

    public bool IsActive { get; set; }

    public bool IsShownOnMemberPortal { get; set; }

    public bool IsShownOnEmployerPortal { get; set; }

    [StringLength(10)]
    public string LegacyCode { get; set; }

    public int? GraduatesToTradeClassificationId { get; set; }

    [Display(Name = "Apprentice Year")]
    [AllowedValues(null, 1, 2, 3, ErrorMessage = "Permitted values are 1, 2, 3")]
    [RequiredIf("IsApprenticeTradeClassification", true,
        ErrorMessage = "Apprentice Year is required since the trade level is Apprentice")]
    public int? ApprenticeYear { get; set; }

    /// <summary>
    /// This is an exact, case-sensitive string comparison, so "apprentice" in lower case does not
    /// match and the year is not required for it.
    /// </summary>
    public bool IsApprenticeTradeClassification => TradeClassificationLevel == "Apprentice";

    public bool IsJourneypersonTradeClassification => TradeClassificationLevel == "Journeyperson";
}
