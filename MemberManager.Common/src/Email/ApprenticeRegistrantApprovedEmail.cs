namespace MemberManager.Common.Email;

/// <summary>
/// Represents an apprentice registrant approved email.
/// </summary>
public class ApprenticeRegistrantApprovedEmail : EmailModelWithPlaceholdersBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ApprenticeRegistrantApprovedEmail" /> class.
    /// </summary>
    public ApprenticeRegistrantApprovedEmail() : base()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ApprenticeRegistrantApprovedEmail" /> class with the <see cref="TemplateSubstitutionDefaults" /> instance supplied.
    /// </summary>
    /// <param name="substitutionDefaults">The default section to replace tokens in the email.</param>
    public ApprenticeRegistrantApprovedEmail(TemplateSubstitutionDefaults substitutionDefaults)
        : base(substitutionDefaults)
    {
    }
}
