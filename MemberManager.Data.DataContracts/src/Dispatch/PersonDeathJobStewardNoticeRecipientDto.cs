namespace MemberManager.Data.DataContracts.Dispatch;

/// <summary>
/// Represents an addressee for the automated notice of person death DRAW Communication.
/// </summary>
public class PersonDeathJobStewardNoticeRecipientDto
{
  /// <summary>
  /// Company the steward serves, so the notice can name the employer.
  /// </summary>
  public Guid CompanyId { get; set; }
  public string? CompanyName { get; set; }
  public Guid JobStewardPersonId { get; set; }
  public string? JobStewardFirstName { get; set; }
  public string? JobStewardLastName { get; set; }
  public string? JobStewardEmailAddress { get; set; }
}
