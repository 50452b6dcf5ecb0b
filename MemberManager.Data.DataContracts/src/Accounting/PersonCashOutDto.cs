/*
 * Links one cash-out to an outgoing payment and an amount. It can point to a dues credit and a
 * death assessment credit, each by a nullable id and an optional loaded object.
 */
#nullable enable
using System;

namespace MemberManager.Data.DataContracts.Accounting
{
    public class PersonCashOutDto : AuditInformationDtoBase
    {
        public Guid PersonCashOutId { get; set; }

        public Guid OutgoingPaymentId { get; set; }

        public Guid? PersonDuesCreditId { get; set; }

        public PersonDuesCreditDto? PersonDuesCredit { get; set; }

        public Guid? PersonDeathAssessmentCreditId { get; set; }

        public PersonDeathAssessmentCreditDto? PersonDeathAssessmentCredit { get; set; }

        public decimal Amount { get; set; }
    }
}
