/*
 * Describes one open position on a job request as a list row, with its employer, worksite, camps,
 * shift, open-to type and testing needs. It also carries one person's standing against that
 * position: whether they bid, whether they are name-hired to it, and whether they are banned or
 * suspended. HasSuspensions folds the four suspension flags into a single value.
 */
using System;

namespace MemberManager.Data.DataContracts.Dispatch;

public class CalloutsOpenJobRequestListItem
{
    public Guid JobRequestId { get; set; }

    public int JobRequestNumber { get; set; }

    public Guid? CompanyId { get; set; }

    public string CompanyName { get; set; }

    public int? WorksiteId { get; set; }

    public string WorksiteName { get; set; }

    public int? PrimaryJobRequestCampId { get; set; }

    public string PrimaryJobRequestCampName { get; set; }

    public int? AlternateJobRequestCampId { get; set; }

    public string AlternateJobRequestCampName { get; set; }

    public DateTimeOffset? StartDate { get; set; }

    public Guid JobRequestPositionId { get; set; }

    /// <summary>
    /// Field and shop position types have separate nullable ids, and PositionName carries the
    /// display text.
    /// </summary>
    public int? FieldPositionTypeId { get; set; }

    public int? ShopPositionTypeId { get; set; }

    public string PositionName { get; set; }

    public int OpenSpots { get; set; }

    public bool HasNameHire { get; set; }

    public bool IsDrugAndAlcoholTestingRequired { get; set; }

    public bool IsRsapSite { get; set; }

    public string Shift { get; set; }

    public int? JobRequestShiftScheduleTypeId { get; set; }

    public string JobRequestShiftScheduleType { get; set; }

    public int? JobRequestOpenToTypeId { get; set; }

    public string JobRequestOpenToType { get; set; }

    public bool HasBidBeenMade { get; set; }

    /// <summary>
    /// PersonId, BidForDate and the flags after them describe the standing of one person against
    /// this position.
    /// </summary>
    public Guid? PersonId { get; set; }

    public DateOnly? BidForDate { get; set; }

    public bool IsPersonNameHiredForThisJobRequestPosition { get; set; }

    /// <summary>
    /// The dispatch ban is kept apart from the suspension flags and is not folded into
    /// HasSuspensions.
    /// </summary>
    public bool IsBannedFromDispatch { get; set; }

    public bool IsSuspendedFromWorksite { get; set; }

    public bool IsSuspendedFromEmployer { get; set; }

    public bool IsSuspendedFromOneEmployerOneWorksite { get; set; }

    public bool IsSuspendedFromCamp { get; set; }

    /// <summary>
    /// True when any of the four suspension flags is set. For example, only IsSuspendedFromCamp
    /// true gives true, and all four false gives false even if IsBannedFromDispatch is true.
    /// </summary>
    public bool HasSuspensions => IsSuspendedFromWorksite || IsSuspendedFromEmployer || IsSuspendedFromCamp || IsSuspendedFromOneEmployerOneWorksite;
}
