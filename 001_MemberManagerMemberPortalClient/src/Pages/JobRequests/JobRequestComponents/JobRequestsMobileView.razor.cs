using System.Linq;
using MemberManager.MemberPortal.Client.Models.JobRequests;
using Microsoft.AspNetCore.Components;

namespace MemberManager.MemberPortal.Client.Pages.JobRequests.JobRequestComponents
{
    public partial class JobRequestsMobileView
    {
        /// <summary>
        /// Called by the Sort By select's ValueChanged with one of the AvailableJobListItem
        /// property names. The order is lost when the filter sets a new list. An unknown key leaves
        /// the list as it is.
        /// </summary>
        private void SortFilteredJobRequests(string sortBy)
        {
            // OrderBy is a stable sort, so jobs with equal keys keep their current relative order.
            displayedJobRequests = sortBy switch
            {
                nameof(AvailableJobListItem.CompanyName) => displayedJobRequests.OrderBy(x => x.AvailableJobListItem.CompanyName).ToList(),
                nameof(AvailableJobListItem.WorksiteName) => displayedJobRequests.OrderBy(x => x.AvailableJobListItem?.WorksiteName).ToList(),
                nameof(AvailableJobListItem.StartDate) => displayedJobRequests.OrderBy(x => x.AvailableJobListItem.StartDate).ToList(),
                nameof(AvailableJobListItem.Shift) => displayedJobRequests.OrderBy(x => x.AvailableJobListItem.Shift).ToList(),
                nameof(AvailableJobListItem.JobRequestNumber) => displayedJobRequests.OrderBy(x => x.AvailableJobListItem.JobRequestNumber).ToList(),
                _ => displayedJobRequests,
            };
        }
    }
}
