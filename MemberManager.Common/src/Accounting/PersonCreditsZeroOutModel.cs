using System.ComponentModel.DataAnnotations;

namespace MemberManager.Common.Accounting;

/// <summary>
/// Used as a posted request body for the API methods <c>accounting/people/{personid}/zerooutcreditsfordues</c>
/// and <c>accounting/people/{personid}/zerooutcreditsfordeathassessments</c>
/// </summary>
public class PersonCreditsZeroOutModel 
{
    /// <summary>
    /// A string to get written to the ActivityLog when credits are zero'ed out
    /// </summary>
    [Required(AllowEmptyStrings = false)]
    [StringLength(400)]
    public string Comments { get; set; }
}
