/*
 * Describes one person removed from an out-of-work list by a purge. It includes the purge activity
 * and date, contact details, and the former registration date and position.
 */
using MemberManager.Common;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Dispatch;

public class PurgeListDetailsListItem : PersonWithFullNameBase
{
  public int? OutOfWorkRegistryId { get; set; }
  [StringLength(200)]
  public string? OutOfWorkRegistryName { get; set; }
  public Guid OutOfWorkRegistrationActivityId { get; set; }
  public DateTimeOffset PurgeDate { get; set; }
  public Guid PersonId { get; set; }
  [StringLength(80)]
  public string? PreferredName { get; set; }
  [StringLength(256)]
  public string? EmailAddress { get; set; }
  public PhoneNumberDto? PrimaryPhoneNumber { get; set; }
  public DateTimeOffset? RegistrationDate { get; set; }
  public long? Position { get; set; }
}
