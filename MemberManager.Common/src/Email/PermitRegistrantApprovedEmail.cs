/*
 * Email model for approved permit registrants, using only the shared placeholder fields.
 */
namespace MemberManager.Common.Email;

public class PermitRegistrantApprovedEmail : EmailModelWithPlaceholdersBase
{
    public PermitRegistrantApprovedEmail() { }

    public PermitRegistrantApprovedEmail(TemplateSubstitutionDefaults substitutionDefaults) : base(substitutionDefaults) { }
}
