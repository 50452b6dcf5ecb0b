/*
 * Input for creating an apprentice file: the person, trade and start date, each required through
 * data annotations.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Apprentice;

public class ApprenticeFileCreateModel
{
    [GuidRequired(ErrorMessage = "A person must be selected")]
    public Guid? PersonId { get; set; }

    /// <summary>
    /// Nullable so that Required can reject a missing value; a plain int would default to zero and
    /// pass.
    /// </summary>
    [Required]
    [Display(Name = "Trade")]
    public int? TradeTypeId { get; set; }
    
    [Required]
    [Display(Name = "Start Date")]
    public DateOnly? StartDate { get; set; }
}
