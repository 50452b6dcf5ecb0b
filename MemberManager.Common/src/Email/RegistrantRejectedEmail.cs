/*
 * Email model for rejected registrants, using only the shared placeholder fields.
 */
namespace MemberManager.Common.Email;

public class RegistrantRejectedEmail : EmailModelWithPlaceholdersBase
{
    public RegistrantRejectedEmail() { }

    public RegistrantRejectedEmail(TemplateSubstitutionDefaults substitutionDefaults) : base(substitutionDefaults) { }
}
