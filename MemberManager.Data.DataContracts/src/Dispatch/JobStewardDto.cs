/*
 * Records one person's job steward term on a dispatch, with an optional person summary for
 * display.
 */
using MemberManager.Data.DataContracts.Person;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Dispatch;

public class JobStewardDto
{
  public Guid JobStewardId { get; set; }
  public Guid JobRequestDispatchId { get; set; }
  /// <summary>
  /// Nullable so that a missing start date fails Required; the end date may stay open.
  /// </summary>
  [Required]
  public DateOnly? StartDate { get; set; }
  public DateOnly? EndDate { get; set; }
  public Guid PersonId { get; set; }
  public PersonListItem? Person { get; set; }
}
