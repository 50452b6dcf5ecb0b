namespace MemberManager.Blazor.Shared.Models
{
    /// <summary>
    /// Defines the names of events tracked in Application Insights.
    /// </summary>
    public static class ApplicationInsightsEventNames
    {
        /// <summary>
        /// User logged in event.
        /// </summary>
        public const string UserLoggedIn = "User Logged In";

        /// <summary>
        /// User logged out event.
        /// </summary>
        public const string UserLoggedOut = "User Logged Out";

        /// <summary>
        /// Registrant Profile Submitted event.
        /// </summary>
        public const string RegistrantProfileSubmitted = "Registrant Profile Submitted";

        /// <summary>
        /// Registrant profile updated event.
        /// </summary>
        public const string RegistrantProfileUpdated = "Registrant Profile Updated";

        /// <summary>
        /// Registrant profile approved event.
        /// </summary>
        public const string RegistrantProfileApproved = "Registrant Profile Approved";

        /// <summary>
        /// Registrant profile rejected event.
        /// </summary>
        public const string RegistrantProfileRejected = "Registrant Profile Rejected";
    }
}
