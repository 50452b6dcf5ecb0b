/*
 * Collects the display titles of portal pages as string constants. For example, the Announcements
 * page assigns PageNameConstants.Announcements to AppState.PageTitle, and its breadcrumb then
 * shows that title.
 */
namespace MemberManager.MemberPortal.Client.Models;

public class PageNameConstants
{
    public const string Home = "Home";
    public const string MyProfile = "My Profile";
    public const string EditProfile = "Edit Profile";
    /// <summary>
    /// The course entries hold ticket wording, so a page titled with EditCourse shows "Edit Ticket"
    /// and one titled with NewCourse shows "New Ticket".
    /// </summary>
    public const string EditCourse = "Edit Ticket";
    public const string NewCourse = "New Ticket";
    public const string EditTrade = "Edit Trade";
    public const string NewTrade = "New Trade";
    public const string EditTradeCertification = "Edit Trade Certification";
    public const string NewTradeCertification = "New Trade Certification";
    public const string MyPayments = "My Payments";
    public const string NewPayment = "New Payment";
    public const string TransferCredits = "Transfer Credits";
    public const string MyJobHistory = "My Job History";
    public const string JobsAvailable = "Jobs Available";
    public const string BidConfirmation = "Bid Confirmation";
    public const string Articles = "Articles";
    public const string Documents = "Documents";
    public const string Announcements = "Announcements";
    public const string Resources = "Resources";
    public const string RegistrationProfile = "Registration Profile";
}
