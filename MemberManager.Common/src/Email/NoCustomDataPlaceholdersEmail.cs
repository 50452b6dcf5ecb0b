/*
 * Email model carrying only the shared placeholder fields, for templates that need no extra data.
 */
namespace MemberManager.Common.Email;

public class NoCustomDataPlaceholdersEmail : EmailModelWithPlaceholdersBase
{
    public NoCustomDataPlaceholdersEmail() { }

    public NoCustomDataPlaceholdersEmail(TemplateSubstitutionDefaults substitutionDefaults) : base(substitutionDefaults) { }
}
