/*
 * Describes one line of an outgoing payment: the charge it relates to, a quantity of at least 1
 * and an amount. OutgoingPaymentDto.RefundTotal sums these amounts.
 */
#nullable enable
using System;
using System.ComponentModel.DataAnnotations;

using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Accounting
{
    public class OutgoingPaymentDetailDto : AuditInformationDtoBase
    {
        public Guid OutgoingPaymentDetailId { get; set; }

        public Guid? OutgoingPaymentId { get; set; }

        /// <summary>
        /// The id is nullable so GuidRequired can reject a missing value. The Charge object beside
        /// it is optional and may be left unset even when the id is set.
        /// </summary>
        [GuidRequired]
        [Display (Name = "Charge")]
        public Guid? ChargeId { get; set; }

        public ChargeDto? Charge { get; set; }

        [Range (1, int.MaxValue)]
        public int Quantity { get; set; }

        /// <summary>
        /// Amount has no range check and is not derived from Quantity or from the charge's unit
        /// cost.
        /// </summary>
        public decimal Amount { get; set; }

    }
}
