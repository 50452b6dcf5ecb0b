/*
 * Represents one outgoing payment to a person or company: batch, pay period, method type,
 * reference, direct deposit date, notes and its detail lines. RefundTotal is derived from the
 * details each time it is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

using MemberManager.Common.Annotations;
using MemberManager.Common.Extensions;

using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Accounting
{
    public class OutgoingPaymentDto : AuditInformationDtoBase
    {
        /// <summary>
        /// A new instance gets the current local time in CreatedOn, which is not declared in this
        /// class.
        /// </summary>
        public OutgoingPaymentDto ()
        {
            this.CreatedOn = DateTimeOffset.Now;
        }

        public List<OutgoingPaymentDetailDto> Details { get; set; } = new List<OutgoingPaymentDetailDto> ();

        public Guid OutgoingPaymentId { get; set; }

        public int PaymentNumber { get; set; }

        public Guid TransactionBatchId { get; set; }

        public Guid? PersonId { get; set; }

        public Guid? CompanyId { get; set; }

        public DateOnly? PayPeriod { get; set; }

        public int PaymentMethodTypeId { get; set; }

        [StringLength (100)]
        public string? ReferenceNumber { get; set; }

        public DateOnly? DirectDepositDate { get; set; }

        [StringLength (400)]
        public string? Notes { get; set; }

        /// <summary>
        /// Adds up the detail amounts and passes the sum to ToTwoDecimalPlaces. An empty Details
        /// list gives 0, and 10.00 plus 5.50 gives 15.50.
        /// </summary>
        public decimal RefundTotal => Details.Sum (x => x.Amount).ToTwoDecimalPlaces ();
    }
}
