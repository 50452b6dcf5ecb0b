/*
 * Email model for out-of-work list purge notices, adding the registry name to the shared
 * placeholders.
 */
namespace MemberManager.Common.Email;

public class OutOfWorkListPurgeEmail : EmailModelWithPlaceholdersBase
{
    public OutOfWorkListPurgeEmail(TemplateSubstitutionDefaults substitutionDefaults) : base(substitutionDefaults) { }

    public string OutOfWorkRegistryName { get; set; }
}
