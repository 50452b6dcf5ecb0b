/*
 * Defines route fragments for portal pages, several of them composed at compile time from private
 * prefixes such as Authentication, profile and registration.
 */
namespace MemberManager.MemberPortal.Client.Models;

public class UrlConstants
{
    public const string Home = "Home";
    public const string AccountDisabled = "account-disabled";
    public const string NoPersonFound = "no-person";

    private const string Authentication = "Authentication";
    /// <summary>
    /// Joined with a slash, this gives "Authentication/login", and the logout value likewise gives
    /// "Authentication/logout".
    /// </summary>
    public const string AuthenticationLogin = Authentication + "/login";
    public const string AuthenticationLogout = Authentication + "/logout";

    private const string ProfileHome = "profile";
    /// <summary>
    /// Starts with a slash, unlike most values here, so PersonDetailsEdit becomes
    /// "/my-profile/edit" and PersonTradeEdit becomes "/my-profile/edit-trade".
    /// </summary>
    public const string PersonDetails = "/my-profile";
    public const string PersonPayments = "my-payments";
    public const string PersonTransferCredits = "transfer-credits";
    public const string PersonDetailsEdit = PersonDetails + "/edit";
    public const string PersonTradeEdit = PersonDetails + "/edit-trade";
    /// <summary>
    /// Built from the private profile prefix rather than PersonDetails, giving "profile/my-courses"
    /// with no leading slash.
    /// </summary>
    public const string PersonCourseEdit = ProfileHome + "/my-courses";
    public const string PersonCourseAdd = ProfileHome + "/my-courses/add";

    private const string RegistrationHome = "registration";
    public const string RegistrationProfile = RegistrationHome + "/my-profile";
    public const string RegistrationBasicDetails = RegistrationHome + "/my-details";
    public const string RegistrationTradeDetails = RegistrationHome + "/my-trade";

    public const string JobRequestsHome = "jobs";
    public const string JobHistory = "job-history";
    /// <summary>
    /// Joined with a hyphen rather than a slash, so the result is "jobs-bid-confirmation" and the
    /// next value is "jobs-confirmation".
    /// </summary>
    public const string JobRequestsBidConfirmation = JobRequestsHome + "-bid-confirmation";
    public const string JobRequestsConfirmation = JobRequestsHome + "-confirmation";
    public const string Articles = "articles";
    public const string ArticleDetails = "article";
    public const string Announcements = "announcements";
    public const string Documents = "documents";
    public const string BoilermakersWebsite = "https://union-local.example/";
}
