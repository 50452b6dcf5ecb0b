/*
 * User-facing texts for refused operations, used when the caller's profile has no stored initials
 * or when no admin portal profile can be found.
 */
namespace MemberManager.Common;

public static class InvalidOperationErrorMessages
{
    public const string MissingCopeStaffInitials = "Sorry, but your profile does not have your initials stored in it. This is required for performing this operation. Please contact support.";
    public const string MissingAdminPortalUserProfile = "Sorry, but we could not find your user profile in the system. If you are a brand new user, this can take up to one hour. Please try again later, or contact support.";
}
