namespace MemberManager.Data.DataContracts.Audit;

/// <summary>
/// A helper class containing constants for different types of record owners in a communication log entry
/// </summary>
public static class CommunicationLogEntryOwnerTypes
{
    /// <summary>
    /// The communication log entry pertains to a person record
    /// </summary>
    public const string Person = nameof(Person);

    /// <summary>
    /// The communication log entry pertains to a deceased person record
    /// </summary>
    public const string PersonDeath = "Person Death";

    /// <summary>
    /// The communication log entry pertains to a grievance record
    /// </summary>
    public const string Grievance = nameof(Grievance);

    /// <summary>
    /// The communication log entry pertains to a registrant record
    /// </summary>
    public const string Registrant = nameof(Registrant);

    /// <summary>
    /// The communication log entry pertains to a job request record
    /// </summary>
    public const string JobRequest = "Job Request";

    /// <summary>
    /// The communication log entry pertains to an apprentice file record
    /// </summary>
    public const string ApprenticeFile = "Apprentice File";

    /// <summary>
    /// The communication log entry pertains to a pre-apprentice file record
    /// </summary>
    public const string PreApprenticeFile = "Pre-Apprentice File";
    
    /// <summary>
    /// The communication log entry pertains to a membership review file record
    /// </summary>
    public const string MembershipReviewFile = "Membership Review File";
}
