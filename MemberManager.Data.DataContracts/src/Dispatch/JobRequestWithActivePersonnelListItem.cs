/*
 * One row naming a job request by number, with its company and worksite IDs and names; everything
 * but the request ID is optional.
 */
namespace MemberManager.Data.DataContracts.Dispatch;

public class JobRequestWithActivePersonnelListItem
{
  public Guid JobRequestId { get; set; }
  public int? JobRequestNumber { get; set; }
  public Guid? CompanyId { get; set; }
  public string? CompanyName { get; set; }
  public int? WorksiteId { get; set; }
  public string? WorksiteName { get; set; }
}
