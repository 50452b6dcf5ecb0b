/*
 * Collects a transfer of a person's credit from a source to a target, with an amount and required
 * comments.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Accounting
{
    public class PersonCreditTransferModel
    {
        /// <summary>
        /// AllowedValues accepts only the three listed strings, compared exactly. Target has no
        /// such list, only the non-empty requirement.
        /// </summary>
        [Required (AllowEmptyStrings = false)]
        [AllowedValues (["Dues", "Death Assessments", "Lodge"])]
        public string Source { get; set; } = null!;

        [Required (AllowEmptyStrings = false)]
        public string Target { get; set; } = null!;

        /// <summary>
        /// Required rejects a missing amount, and the lower bound of 0.01 rejects zero or negative
        /// transfers.
        /// </summary>
        [Required]
        [Range (0.01, double.MaxValue)]
        public decimal? Amount { get; set; }

        [Required (AllowEmptyStrings = false)]
        [StringLength (400)]
        public string Comments { get; set; } = null!;
    }
}
