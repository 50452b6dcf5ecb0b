/*
 * Holds the Jobs Available page's query, its full, displayed and selected bid lists, and a
 * confirming flag; none of the lists is initialized, so each is null until assigned.
 */
using MemberManager.Data.DataContracts.SearchCriteria;

namespace MemberManager.MemberPortal.Client.Models.JobRequests;

public class JobsAvailablePageStateModel
{
    public JobRequestQueryModel JobRequestQuery { get; set; }
    
    public List<JobRequestBidModel> AllJobRequests { get; set; }
    
    public List<JobRequestBidModel> DisplayedJobRequests { get; set; }
    
    public List<JobRequestBidModel> SelectedJobRequests { get; set; }

    public bool IsConfirmingSelectedJobRequests { get; set; }
}
