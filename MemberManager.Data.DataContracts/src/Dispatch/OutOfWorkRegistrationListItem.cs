/*
 * One row of a person's registration history, with the current list position, audit fields and a
 * formatted position.
 */
namespace MemberManager.Data.DataContracts.Dispatch;

public class OutOfWorkRegistrationListItem
{
  public Guid OutOfWorkRegistrationId { get; set; }

  public int OutOfWorkRegistryId { get; set; }
  public string OutOfWorkRegistryName { get; set; }

  public int? PositionOnOutOfWorkRegistry { get; set; }
  public int? TotalNumberOnOutOfWorkRegistry { get; set; }

  public Guid PersonId { get; set; }

  public DateTimeOffset RegistrationDate { get; set; }
  public bool IsActiveRegistration { get; set; }
  public DateTimeOffset? ExpiredDate { get; set; }

  /// <summary>
  /// Position is 1-based
  /// </summary>
  public int PositionOnListWhenFirstRegistered { get; set; }

  public DateTimeOffset CreatedOn { get; set; }
  public string CreatedBy { get; set; }
  public DateTimeOffset? UpdatedOn { get; set; }
  public string UpdatedBy { get; set; }

  /// <summary>
  /// Null when there is no current position. Otherwise position 3 of 27 gives "3 / 27", and a
  /// missing total gives "3 / ".
  /// </summary>
  public string? FormattedPosition => PositionOnOutOfWorkRegistry == null ? null : $"{PositionOnOutOfWorkRegistry} / {TotalNumberOnOutOfWorkRegistry}";
}
