/*
 * Holds grievance search filters on top of QueryModelBase. IsEmpty reports whether any filter is
 * set, and Reset clears every filter back to that empty state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MemberManager.Data.DataContracts.SearchCriteria
{
    /// <summary>
    /// a record model for grievance query parameters
    /// </summary>
    public class GrievanceQueryModel : QueryModelBase
    {
        /// <summary>
        /// In IsEmpty, a null list and an empty list both count as no id filter.
        /// </summary>
        public List<Guid> GrievanceIds { get; set; }
        public string GrievanceNumber { get; set; }
        public Guid? CompanyId { get; set; }
        public string CompanyName { get; set; }
        public int? GrievanceStatusTypeId { get; set; }
        public Guid? BusinessRepresentativeId { get; set; }

        public override bool IsEmpty
        {
            get
            {
                // Blank strings such as "  " count as unset, just like null.
                return GrievanceIds?.Any() != true
                    && string.IsNullOrWhiteSpace(GrievanceNumber)
                    && CompanyId == null
                    && string.IsNullOrWhiteSpace(CompanyName)
                    && GrievanceStatusTypeId == null
                    && BusinessRepresentativeId == null;
            }
        }

        public override void Reset()
        {
            // Set to null rather than to an empty list; IsEmpty treats both the same.
            GrievanceIds = null;
            GrievanceNumber = null;
            CompanyId = null;
            CompanyName = null;
            GrievanceStatusTypeId = null;
            BusinessRepresentativeId = null;
        }
    }
}
