/*
 * Summarises one recorded death: the person's name, the death date and a death number.
 */
namespace MemberManager.Data.DataContracts.Dispatch;

public class PersonDeathSummaryDto
{
  public Guid PersonDeathId { get; set; }
  public Guid PersonId { get; set; }
  public string? FirstName { get; set; }
  public string? LastName { get; set; }
  public DateOnly DeathDate { get; set; }
  public int DeathNumber { get; set; }
}
