/*
 * Email model for new partner portal accounts, adding the recipient's full name and password to
 * the shared placeholders.
 */
namespace MemberManager.Common.Email;

public class PartnerPortalNewAccountNotificationEmail : EmailModelWithPlaceholdersBase
{
    public PartnerPortalNewAccountNotificationEmail(TemplateSubstitutionDefaults substitutionDefaults) : base(substitutionDefaults) { }

    public string RecipientFullName { get; set; }

    public string Password { get; set; }
}
