#nullable enable
using System;
using System.ComponentModel.DataAnnotations;

using MemberManager.Common.Annotations;
using MemberManager.Common.Extensions;

namespace MemberManager.Data.DataContracts.Accounting
{
    /// <summary>
    /// Describes one charge line for a person, with an item type, an optional pay period, a unit
    /// cost, a quantity and a manual-charge flag. Total is derived from the unit cost and quantity.
    /// Lists of these make up the charges on incoming payments, and OutgoingPaymentDetailDto can
    /// reference one.
    /// </summary>
    public class ChargeDto : AuditInformationDtoBase
    {
        public Guid ChargeId { get; set; }
        public Guid? IncomingPaymentId { get; set; }

        [GuidRequired]
        public Guid PersonId { get; set; }

        [Required]
        [Display(Name = "Item Type")]
        public int? ChargeItemTypeId { get; set; }

        [Display(Name = "Pay Period")]
        public DateOnly? PayPeriod { get; set; }

        /// <summary>
        /// The lower bound of 0.01 rejects zero and negative costs, and the message states that
        /// rule.
        /// </summary>
        [Range (0.01, double.MaxValue, ErrorMessage = "The unit cost must be greater than $0.00")]
        [Display (Name = "Unit Cost")]
        public decimal UnitCost { get; set; }

        [Range (1, int.MaxValue)]
        public int Quantity { get; set; }

        /// <summary>
        /// Multiplies before passing the result to ToTwoDecimalPlaces, so 12.50 × 3 gives 37.50.
        /// The value is computed on each read and never stored.
        /// </summary>
        public decimal Total { get => (UnitCost * Quantity).ToTwoDecimalPlaces (); }

        public bool IsManualCharge { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy. Every property declared in this class is a value
        /// type, so editing those on the copy leaves the source unchanged.
        /// </summary>
        public ChargeDto Clone ()
        {
            return (ChargeDto) this.MemberwiseClone ();
        }
    }
}
