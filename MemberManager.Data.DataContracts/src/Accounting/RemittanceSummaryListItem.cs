/*
 * Summary row for one remittance item, with hours, rate per hour, total due, whether it is
 * remitted to the national fund, and a sort key.
 */
using System.ComponentModel.DataAnnotations;
namespace MemberManager.Data.DataContracts.Accounting;
public class RemittanceSummaryListItem
{
    public Guid RemittanceId { get; set; }
    [StringLength(219)]
    public string? RemittanceItem { get; set; }
    public decimal? TotalHoursPaid { get; set; }
    public decimal? TotalHoursWorked { get; set; }
    public decimal? RatePerHour { get; set; }
    public decimal? TotalDue { get; set; }
    public bool IsRemittedToNationalFund { get; set; }
    public long? SortOrder { get; set; }
}
