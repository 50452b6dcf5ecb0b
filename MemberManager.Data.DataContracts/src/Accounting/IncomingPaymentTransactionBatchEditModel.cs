/*
 * Carries an incoming payment id and a target transaction batch id. GuidRequired checks both.
 */
#nullable enable
using System;
using System.ComponentModel.DataAnnotations;

using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Accounting
{
    public class IncomingPaymentTransactionBatchEditModel
    {
        [GuidRequired]
        public Guid IncomingPaymentId { get; set; }

        [GuidRequired]
        public Guid NewTransactionBatchId { get; set; }
    }
}
