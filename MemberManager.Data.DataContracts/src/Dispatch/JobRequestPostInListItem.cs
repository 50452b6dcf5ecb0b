/*
 * A row of employer, worksite and start details for a job request, with two values computed for
 * display.
 */
namespace MemberManager.Data.DataContracts.Dispatch
{
    /// <summary>
    /// Used for EligibleForDispatch data table
    /// </summary>
    public class JobRequestPostInListItem
    {
        public Guid JobRequestId { get; set; }
        
        public int JobRequestNumber { get; set; }

        public string EmployerName { get; set; }

        public Guid? EmployerId { get; set; }

        public string WorksiteName { get; set; }

        public string WorksiteRegion { get; set; }

        public int? WorksiteId { get; set; }

        public DateTimeOffset? StartDate { get; set; }

        public string? Shift { get; set; }
        
        /// <summary>
        /// Reads the local clock on every call, so it is true once now reaches the start date, for
        /// example from 08:00 on for a start at 08:00, and false when there is no start date.
        /// </summary>
        public bool IsStartDateAsap
        {
            get
            {
                if (StartDate.HasValue)
                {
                    return DateTimeOffset.Now >= StartDate.Value;
                }

                return false;
            }
        }

        /// <summary>
        /// A null name or region joins as empty text, so a null region gives "Site - ".
        /// </summary>
        public string FormattedWorksiteName => WorksiteName + " - " + WorksiteRegion;
    }
}
