#nullable enable
using System;

using MemberManager.Common.Extensions;

namespace MemberManager.Data.DataContracts.Accounting
{
    /// <summary>
    /// Shows one original charge alongside how much of it has been refunded and how much is still
    /// eligible. Each total multiplies a quantity by OriginalUnitCost.
    /// </summary>
    public class EligibleReimbursementListItem
    {
        public Guid ChargeId { get; set; }

        public int ChargeItemTypeId { get; set; }

        public int OriginalQuantity { get; set; }

        public int EligibleQuantity { get; set; }

        public int RefundedQuantity { get; set; }

        public decimal OriginalUnitCost { get; set; }

        /// <summary>
        /// All three totals use OriginalUnitCost and pass through ToTwoDecimalPlaces. For example,
        /// 4 at 10.00 gives OriginalTotal 40.00; RefundedQuantity 1 gives 10.00, and
        /// EligibleQuantity 3 gives 30.00.
        /// </summary>
        public decimal OriginalTotal { get => ((decimal) OriginalQuantity * OriginalUnitCost).ToTwoDecimalPlaces (); }

        public decimal RefundedTotal { get => ((decimal) RefundedQuantity * OriginalUnitCost).ToTwoDecimalPlaces (); }

        public decimal EligibleRefundTotal { get => ((decimal) EligibleQuantity * OriginalUnitCost).ToTwoDecimalPlaces (); }

    }
}
