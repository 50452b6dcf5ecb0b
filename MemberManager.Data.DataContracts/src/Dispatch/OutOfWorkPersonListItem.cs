/*
 * Describes one person on an out-of-work registry, with their place on it and the list size. It
 * builds display names from the name parts.
 */
namespace MemberManager.Data.DataContracts.Dispatch;

public class OutOfWorkPersonListItem
{
  public Guid PersonId { get; set; }
  public int? MemberTypeId { get; set; }
  public string MemberType { get; set; }
  public string FirstAndLastName { get; set; }
  public string FirstName { get; set; }
  public string LastName { get; set; }
  public string MiddleName { get; set; }
  public string? PreferredName { get; set; }
  public int? OutOfWorkRegistryId { get; set; }
  public string OutOfWorkRegistryName { get; set; }
  public DateTimeOffset? RegistrationDate { get; set; }
  public int? PositionOnOutOfWorkRegistry { get; set; }
  public int? TotalNumberOnOutOfWorkRegistry { get; set; }

  public int? PrimaryTradeClassificationTypeId { get; set; }
  public string? PrimaryTradeClassificationName { get; set; }

  public string FullName
  {
    get
    {
      // The middle name is included only when it has non-whitespace text.
      if (!string.IsNullOrWhiteSpace(MiddleName))
      {
        return $"{FirstName} {MiddleName} {LastName}";
      }

      return $"{FirstName} {LastName}";
    }
  }

  /// <summary>
  /// Puts a quoted preferred name before the full name. For example, preferred "Al" with "Jo Li"
  /// gives "\"Al\"  Jo Li", keeping two inner spaces, because Trim only removes spaces at the ends.
  /// </summary>
  public string FormattedName
  {
    get
    {
      if (string.IsNullOrWhiteSpace(PreferredName))
      {
        return FullName.Trim();
      }

      return $"\"{PreferredName}\"  {FullName}".Trim();
    }
  }
}
