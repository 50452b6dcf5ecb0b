/*
 * Represents one incoming payment: its batch, status, charges, payment methods, and optional
 * person and remittance links. The totals are derived each time they are read. TotalCharged sums
 * charge totals, and TotalPaid sums the amounts of methods not flagged as failed. IsPaidInFull and
 * TotalOwing compare the two, and these computed members are kept out of JSON through JsonIgnore.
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
    public class IncomingPaymentDto : AuditInformationDtoBase, IInvoiceDisplayItem
    {
        /// <summary>
        /// A new instance gets the current local time in CreatedOn, which is not declared in this
        /// class, and the status "Open", which IsOpen compares against.
        /// </summary>
        public IncomingPaymentDto ()
        {
            this.CreatedOn = DateTimeOffset.Now;
            this.PaymentStatus = "Open";
        }

        public Guid IncomingPaymentId { get; set; }

        public int? PaymentNumber { get; set; }

        [Display (Name = "Transaction Batch")]
        [GuidRequired]
        public Guid? TransactionBatchId { get; set; }

        [StringLength (20)]
        public string PaymentStatus { get; set; }

        [MinLength (1)]
        public List<ChargeDto> Charges { get; set; } = new List<ChargeDto> ();

        public List<IncomingPaymentMethodDto> PaymentMethods { get; set; } = new List<IncomingPaymentMethodDto> ();

        public Guid? PersonId { get; set; }

        public Guid? RemittanceId { get; set; }

        [StringLength (400)]
        public string? Notes { get; set; }

        [JsonIgnore]
        public decimal TotalCharged => Charges.Sum (c => c.Total).ToTwoDecimalPlaces ();

        /// <summary>
        /// A null Amount counts as 0, and failed methods are left out. For example, methods of
        /// 20.00 and a failed 10.00 give 20.00.
        /// </summary>
        [JsonIgnore]
        public decimal TotalPaid => PaymentMethods.Where (pm => !pm.IsPaymentMethodFailed).Sum (pm => pm.Amount ?? 0).ToTwoDecimalPlaces ();

        /// <summary>
        /// Exact decimal equality, so an overpayment also reads as not paid in full. An empty
        /// payment with no charges and no methods reads as paid in full, since 0 equals 0.
        /// </summary>
        [JsonIgnore]
        public bool IsPaidInFull => (TotalCharged == TotalPaid);

        [JsonIgnore]
        public DateTimeOffset RecordCreationDate 
        { 
            get => this.CreatedOn;
        }

        [JsonIgnore]
        public bool IsOpen 
        {
            get => PaymentStatus == "Open";
        }

        /// <summary>
        /// Goes negative on overpayment. For example, charges of 25.00 and a paid total of 20.00
        /// give 5.00.
        /// </summary>
        [JsonIgnore]
        public decimal TotalOwing => (TotalCharged - TotalPaid).ToTwoDecimalPlaces ();
    }
}
