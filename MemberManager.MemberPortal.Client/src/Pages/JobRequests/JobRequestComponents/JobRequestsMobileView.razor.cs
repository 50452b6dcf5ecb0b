/*
 * Reorders, in place of the old list, the job requests shown in the mobile view by a column picked
 * with a key string.
 */
using System.Linq;
using MemberManager.MemberPortal.Client.Models.JobRequests;
using Microsoft.AspNetCore.Components;
using MemberManager.Data.DataContracts.Web;

namespace MemberManager.MemberPortal.Client.Pages.JobRequests.JobRequestComponents
{
    public partial class JobRequestsMobileView
    {
        /// <summary>
        /// The key is matched against property names of MemberPortalAvailableJobListItem, so
        /// "Shift" sorts by Shift; any other key, including null, leaves the list as it was.
        /// </summary>
        private void SortFilteredJobRequests(string sortBy)
        {
            // Sorting is ascending only and stable, so equal keys keep their earlier order; a null
            // worksite key sorts first.
            displayedJobRequests = sortBy switch
            {
                nameof(MemberPortalAvailableJobListItem.CompanyName) => displayedJobRequests.OrderBy(x => x.AvailableJobListItem.CompanyName).ToList(),
                nameof(MemberPortalAvailableJobListItem.WorksiteName) => displayedJobRequests.OrderBy(x => x.AvailableJobListItem?.WorksiteName).ToList(),
                nameof(MemberPortalAvailableJobListItem.StartDate) => displayedJobRequests.OrderBy(x => x.AvailableJobListItem.StartDate).ToList(),
                nameof(MemberPortalAvailableJobListItem.Shift) => displayedJobRequests.OrderBy(x => x.AvailableJobListItem.Shift).ToList(),
                nameof(MemberPortalAvailableJobListItem.JobRequestNumber) => displayedJobRequests.OrderBy(x => x.AvailableJobListItem.JobRequestNumber).ToList(),
                _ => displayedJobRequests,
            };
        }
    }
}
