using MemberManager.Common.Annotations;
using MemberManager.Data.DataContracts.Dispatch;

namespace MemberManager.Data.DataContracts.Grievance;

/// <summary>
/// A dispatched worker named in a grievance, with the amounts claimed for them.
/// </summary>
public class GrievanceComplainantDto
{
    public Guid GrievanceComplainantId { get; set; }

    public Guid GrievanceId { get; set; }

    [GuidRequired]
    public Guid? JobRequestDispatchId { get; set; }

    /// <summary>
    /// This object included on retrieval, not required on create or update
    /// </summary>
    public JobRequestDispatchDto? JobRequestDispatch { get; set; }
    
    /// <summary>
    /// Amounts are nullable here but plain decimals in the list item.
    /// </summary>
    public decimal? PrincipalAmount { get; set; }

    public decimal? PenaltyAmount { get; set; }

    public DateOnly? NotificationDate { get; set; }
}
