/*
 * Records one way an incoming payment was settled: method type, optional reference and direct
 * deposit date, an amount, and a failure flag. It can also carry an optional external provider
 * detail id.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Accounting
{
    public class IncomingPaymentMethodDto : AuditInformationDtoBase
    {
        public Guid IncomingPaymentMethodId { get; set; }

        public Guid IncomingPaymentId { get; set; }

        [Display (Name = "Payment Method")]
        [Required]
        public int? PaymentMethodTypeId { get; set; }

        [StringLength (100)]
        public string? ReferenceNumber { get; set; }

        public DateOnly? DirectDepositDate { get; set; }

        /// <summary>
        /// The value is nullable so a missing amount fails Required. A supplied amount must be
        /// between 0.01 and 2000000.
        /// </summary>
        [Required]
        [Range (0.01, 2000000)]
        public decimal? Amount { get; set; }

        /// <summary>
        /// IncomingPaymentDto.TotalPaid skips any method with this flag set.
        /// </summary>
        public bool IsPaymentMethodFailed { get; set; }

        public Guid? ExternalPaymentProviderDetailId { get; set; }
    }
}
