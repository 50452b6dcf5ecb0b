/*
 * One addressee for a non-dispatch notice: the person, an optional email, and their list position
 * and registration date.
 */
namespace MemberManager.Data.DataContracts.Dispatch;

public class SendNonDispatchNotificationListItem : PersonWithFullNameBase
{
  public Guid PersonId { get; set; }
  public string? PreferredName { get; set; }
  public int OutOfWorkRegistryId { get; set; }
  public string? EmailAddress { get; set; }
  public int PositionOnOutOfWorkRegistry { get; set; }
  public DateTimeOffset RegistrationDate { get; set; }
}
