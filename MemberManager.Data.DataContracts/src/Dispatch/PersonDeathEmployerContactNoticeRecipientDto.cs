namespace MemberManager.Data.DataContracts.Dispatch;

/// <summary>
/// Represents an addressee for the automated notice of person death DRAW Communication.
/// </summary>
public class PersonDeathEmployerContactNoticeRecipientDto
{
  /// <summary>
  /// Company the contact belongs to, so each notice can name the employer.
  /// </summary>
  public Guid CompanyId { get; set; }
  public string? CompanyName { get; set; }
  public Guid CompanyContactId { get; set; }
  public string? CompanyContactFirstName { get; set; }
  public string? CompanyContactLastName { get; set; }
  public string? CompanyContactEmailAddress { get; set; }
}
