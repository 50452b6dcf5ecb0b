/*
 * Reports one person's employment at one worksite: the employer, start date, optional termination
 * notice date and reason, and calendar days worked.
 */
using System;

namespace MemberManager.Data.DataContracts.Dispatch;

public class CountPersonsWorkingDaysInGivenPeriodListItem
{
    public Guid PersonId { get; set; }

    public Guid CompanyId { get; set; }

    public string CompanyName { get; set; }

    public int WorksiteId { get; set; }

    public string WorksiteName { get; set; }

    public DateOnly StartDate { get; set; }

    public DateOnly? TerminationNoticeDate { get; set; }

    public string JobTerminationReason { get; set; }

    /// <summary>
    /// Holds the days worked at this worksite, beside a total that is set on its own and not
    /// derived from this count.
    /// </summary>
    public int NumberCalendarDaysWorkedPerWorksite { get; set; }

    public int TotalCalendarDaysWorked { get; set; }
}
