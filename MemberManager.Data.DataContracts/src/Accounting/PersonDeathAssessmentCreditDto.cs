/*
 * Records one death assessment credit for a person: a credit transaction type, an amount, a voided
 * flag, and optional links to a charge and to an instantly applied credit, with comments of up to
 * 400 characters.
 */
#nullable enable
using System;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Accounting
{
    public class PersonDeathAssessmentCreditDto : AuditInformationDtoBase
    {
        public Guid PersonDeathAssessmentCreditId { get; set; }

        public Guid PersonId { get; set; }

        public int CreditTransactionTypeId { get; set; }

        public decimal Amount { get; set; }

        public bool IsVoided { get; set; }

        public Guid? ChargeId { get; set; }

        public Guid? InstantlyAppliedCreditId { get; set; }

        [StringLength (400)]
        public string? Comments { get; set; }
    }
}
