using MemberManager.Common.Extensions;
namespace MemberManager.Data.DataContracts.Accounting;
/// <summary>
/// Person dues and fees outstanding view
///</summary>
public class PersonDuesAndFeesOutstandingModel
{
    /// <summary>
    /// Every field is read-only data for display; only TotalOwing is computed here.
    /// </summary>
    public Guid PersonId { get; set; }
    public int? MemberTypeId { get; set; }
    public int? MemberStatusTypeId { get; set; }
    public bool IsQualityControlPersonnel { get; set; }
    public bool IsInstructor { get; set; }
    public bool IsUnionDuesWaivedForInstructor { get; set; }
    public bool? IsInGoodStanding { get; set; }
    //Dues Credits
    public decimal? DuesCreditDeposits { get; set; }
    public decimal? DuesCreditWithdrawals { get; set; }
    public decimal? DuesCreditsAvailable { get; set; }
    //Union Dues Outstanding
    public int? TotalUnionDuesOutstanding { get; set; }
    public DateOnly? OverallOldestUnionDuesOutstanding { get; set; }
    //Union Dues Full Charges Outstanding
    public decimal UnionDuesFullOwing { get; set; }
    public int UnionDuesFullOutstandingCount { get; set; }
    public DateOnly? OldestUnionDuesFullOutstanding { get; set; }
    //Union Dues Shortfall Charges Outstanding
    public decimal UnionDuesShortfallOwing { get; set; }
    public int UnionDuesShortfallOutstandingCount { get; set; }
    public DateOnly? OldestUnionDuesShortfallOutstanding { get; set; }
    //Projected union dues due to available credits
    public int? ProjectedUnionDuesCoveredCount { get; set; }
    public DateOnly? ProjectedUnionDuesCoveredPayPeriod { get; set; }
    //Death Assessment Credits
    public decimal? DeathAssessmentCreditDeposits { get; set; }
    public decimal? DeathAssessmentCreditWithdrawals { get; set; }
    public decimal? DeathAssessmentCreditsAvailable { get; set; }
    //Death Assessments Outstanding
    public decimal? DeathAssessmentsOwing { get; set; }
    public int DeathAssessmentsOutstandingCount { get; set; }
    /// <summary>
    /// Held as a death number, not a date, unlike the union-dues oldest fields.
    /// </summary>
    public int? OldestDeathAssessmentOutstanding { get; set; }
    //Projected death assessments due to available credits
    public int? ProjectedDeathAssessmentsCoveredCount { get; set; }
    public int? ProjectedDeathAssessmentsCoveredNumber { get; set; }
    //Initiations and Reinstatements
    public decimal? InitiationFees { get; set; }
    public decimal? ReinstatementFees { get; set; }
    //Other Charges outstanding
    public decimal? OtherChargesOwing { get; set; }
    // Sum of all amounts owing
    public decimal TotalOwing
    {
        get
        {
            // The two union-dues amounts are never null; the rest may be, and a null one is left
            // out of the sum.
            List<decimal?> amounts = [UnionDuesFullOwing, UnionDuesShortfallOwing, DeathAssessmentsOwing, InitiationFees, ReinstatementFees, OtherChargesOwing];
            // Nulls are skipped and the sum is rounded to two places; e.g. 10.005 + 20 + null
            // gives 30.01 or 30.00 depending on ToTwoDecimalPlaces, and all nulls give 0.
            return amounts.Where(a => a.HasValue).Sum().GetValueOrDefault().ToTwoDecimalPlaces();
        }
    }
}
