/*
 * Withdrawal record extended with its attached documents for list display.
 */
namespace MemberManager.Data.DataContracts.Person;

public class PersonWithdrawalListItem : PersonWithdrawalDto
{
	public List<PersonWithdrawalDocumentDto>? Documents { get; set; }
}
