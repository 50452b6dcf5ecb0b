/*
 * Lists one outgoing payment tied to an incoming payment, with its id, number, total and method
 * type.
 */
#nullable enable
using System;

namespace MemberManager.Data.DataContracts.Accounting
{
    public class IncomingPaymentReimbursementListItem
    {
        public Guid OutgoingPaymentId { get; set; }

        public int OutgoingPaymentNumber { get; set; }

        public decimal OutgoingPaymentTotal { get; set; }

        public int OutgoingPaymentMethodTypeId { get; set; }
    }
}
