/*
 * Collects the input for paying credit back out to a person: a payment method, an optional
 * reference and direct deposit date, notes, and separate death assessment and dues amounts. Each
 * amount is validated on its own range.
 */
#nullable enable
using System;
using System.ComponentModel.DataAnnotations;

using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Accounting
{
    public class CashOutCreationModel
    {
        /// <summary>
        /// The bounds are strings because the Range overload that takes typeof(decimal) parses both
        /// limits into that type. Both amounts share the 0 to 10000000 range.
        /// </summary>
        private const string MinimumAmount = "0";
        private const string MaximumAmount = "10000000";

        [Display (Name = "Person ID")]
        [GuidRequired]
        public Guid PersonId { get; set; }

        /// <summary>
        /// The property is nullable so that a missing value fails Required instead of quietly
        /// becoming 0.
        /// </summary>
        [Required]
        [Display (Name = "Cash Out Payment Method")]
        public int? PaymentMethodTypeId { get; set; }

        [Display (Name = "Reference #")]
        [StringLength (100)]
        public string? ReferenceNumber { get; set; }

        [Display (Name = "Direct Deposit Date")]
        public DateOnly? DirectDepositDate { get; set; }

        [StringLength (400)]
        public string? Notes { get; set; }

        /// <summary>
        /// RangeAttribute treats null as valid, so either amount may be left empty. A supplied
        /// value must lie between 0 and 10000000 inclusive.
        /// </summary>
        [Display (Name = "Death Assessments Amount")]
        [Range (typeof (decimal), MinimumAmount, MaximumAmount)]
        public decimal? DeathAssessmentAmount { get; set; }

        [Display (Name = "Dues / Fees Amount")]
        [Range (typeof (decimal), MinimumAmount, MaximumAmount)]
        public decimal? DuesAmount { get; set; }
    }
}
