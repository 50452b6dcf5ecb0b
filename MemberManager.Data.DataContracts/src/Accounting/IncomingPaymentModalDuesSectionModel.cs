/*
 * Holds the dues and death assessment part of a payment form. For each kind it has a count being
 * paid and a custom amount, both nullable, plus the maximum count and maximum custom amount
 * allowed. The derived flags report whether a kind can be paid at all and which inputs were filled
 * in. The two clear methods reset one field each.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Accounting
{
    public class IncomingPaymentModalDuesSectionModel
    {
        public long? PayingForUnionDuesCount { get; set; }

        public long? PayingForDeathAssessmentCount { get; set; }

        [Display (Name = "Custom union dues amount")]
        [Range (0, 2000000)]
        public decimal? UnionDuesAmount { get; set; }

        [Display (Name = "Custom death assessment amount")]
        [Range (0, 2000000)]
        public decimal? DeathAssessmentAmount { get; set; }

        public decimal? MaximumCustomUnionDuesAmountAllowed { get; set; }

        public decimal? MaximumCustomDeathAssessmentAmountAllowed { get; set; }

        public long? MaximumUnionDuesCountAllowed { get; set; }

        public long? MaximumDeathAssessmentsCountAllowed { get; set; }

        /// <summary>
        /// The kind is disabled only when both limits are null or zero. For example, a maximum
        /// count of 0 with a maximum custom amount of 15.00 leaves it enabled.
        /// </summary>
        public bool IsUnionDuesPaymentDisabled
        {
            get => (MaximumUnionDuesCountAllowed == null || MaximumUnionDuesCountAllowed == 0) && (
                MaximumCustomUnionDuesAmountAllowed == null || MaximumCustomUnionDuesAmountAllowed == 0);
        }

        public bool IsDeathAssessmentPaymentDisabled
        {
            get => (MaximumDeathAssessmentsCountAllowed == null || MaximumDeathAssessmentsCountAllowed == 0) && (
                MaximumCustomDeathAssessmentAmountAllowed == null || MaximumCustomDeathAssessmentAmountAllowed == 0);
        }

        /// <summary>
        /// These four flags test HasValue only, so a value of 0 still counts as present.
        /// </summary>
        public bool HasUnionDuesCustomValue => this.UnionDuesAmount.HasValue;

        public bool HasDeathAssessmentCustomValue => this.DeathAssessmentAmount.HasValue;

        public bool HasUnionDuesCountValue => this.PayingForUnionDuesCount.HasValue;

        public bool HasDeathAssessmentCountValue => this.PayingForDeathAssessmentCount.HasValue;

        /// <summary>
        /// Sets the custom amount to 0.00m rather than null, so HasUnionDuesCustomValue is still
        /// true afterwards. PayingForUnionDuesCount is left as it was.
        /// </summary>
        public void ClearUnionDuesValues ()
        {
            this.UnionDuesAmount = 0.00m;
        }

        /// <summary>
        /// Sets the count to 0 rather than null, so HasDeathAssessmentCountValue is still true.
        /// DeathAssessmentAmount is left unchanged.
        /// </summary>
        public void ClearDeathAssessmentValues ()
        {
            this.PayingForDeathAssessmentCount = 0;
        }
    }
}
