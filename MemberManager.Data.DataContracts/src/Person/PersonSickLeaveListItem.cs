/*
 * Sick leave record extended with its attached documents for list display.
 */
namespace MemberManager.Data.DataContracts.Person;

public class PersonSickLeaveListItem : PersonSickLeaveDto
{
	public List<PersonSickLeaveDocumentDto>? Documents { get; set; }
}
