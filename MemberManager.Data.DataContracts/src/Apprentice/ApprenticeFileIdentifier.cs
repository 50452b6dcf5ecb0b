/*
 * Carries only an apprentice file id; ApprenticeInformationListItem uses it to list other files.
 */
namespace MemberManager.Data.DataContracts.Apprentice;

public class ApprenticeFileIdentifier
{
    public Guid ApprenticeFileId { get; set; }
}
