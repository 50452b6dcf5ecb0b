#nullable enable
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Accounting
{
    /// <summary>
    /// Collects a staff-entered payment for a person: the transaction batch, the person, notes and
    /// the charges being paid. Both ids are nullable Guids checked by GuidRequired.
    /// </summary>
    public class CreateAdminPortalPersonIncomingPaymentModel
    {
        [GuidRequired]
        [Display (Name = "Transaction Batch")]
        public Guid? TransactionBatchId { get; set; }

        [GuidRequired]
        [Display (Name = "Person Identifier")]
        public Guid? PersonId { get; set; }

        [StringLength (400)]
        public string? Notes { get; set; }

        /// <summary>
        /// Starts as an empty list, so a model built without adding a charge fails MinLength(1)
        /// validation.
        /// </summary>
        [MinLength (1)]
        public List<ChargeDto> Charges { get; set; } = new List<ChargeDto> ();
    }
}
