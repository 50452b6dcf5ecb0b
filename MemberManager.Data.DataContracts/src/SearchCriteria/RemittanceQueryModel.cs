/*
 * Holds remittance search filters by status, employer, labour agreement, pay period and creator
 * tenant. IsEmpty reports whether any filter is set, and Reset clears them all.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MemberManager.Data.DataContracts.SearchCriteria
{
    public class RemittanceQueryModel : QueryModelBase
    {
        /// <summary>
        /// Starts as an empty list, so a new instance reports IsEmpty as true.
        /// </summary>
        public List<int> RemittanceStatusTypeIds { get; set; } = new List<int>();

        public Guid? EmployerId { get; set; }

        public string EmployerName { get; set; }

        public int? LabourAgreementId { get; set; }

        public DateOnly? PayPeriod { get; set; }
        public string CreatorTenantId { get; set; }

        public override bool IsEmpty
        {
            get
            {
                return RemittanceStatusTypeIds?.Any() != true
                    && EmployerId == null
                    && string.IsNullOrWhiteSpace(EmployerName)
                    && LabourAgreementId == null
                    && PayPeriod == null
                    && string.IsNullOrWhiteSpace(CreatorTenantId);
            }
        }

        public override void Reset()
        {
            EmployerId = null;
            EmployerName = null;
            LabourAgreementId = null;
            PayPeriod = null;
            // Assigns a new list instead of clearing the old one, which leaves any other holder of
            // that list unchanged.
            RemittanceStatusTypeIds = new List<int>();
            CreatorTenantId = null;
        }
    }
}
