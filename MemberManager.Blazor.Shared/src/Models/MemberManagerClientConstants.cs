namespace MemberManager.Blazor.Shared.Models
{
    /// <summary>
    /// Defines constants that make sense to use on the client-side (e.g. Blazor) only.
    /// </summary>
    public static class MemberManagerClientConstants
    {
        /// <summary>
        /// Defines configuration key names/sections that point to setting value(s)
        /// in the application settings/configuration.
        /// </summary>
        public static class ConfigurationKeyNames
        {
            /// <summary>
            /// The base URL of the member manager server API.
            /// </summary>
            public const string ServerApiBaseUrl = "ServerApiBaseUrl";

            /// <summary>
            /// The Azure AD configuration section key name.
            /// </summary>
            public const string AzureAd = "AzureAd";

            /// <summary>
            /// The configuration key for default version of the server API.
            /// </summary>
            public const string DefaultServerApiVersion = "DefaultServerApiVersion";
        }

        /// <summary>
        /// Defines names used when configuring <see cref="System.Net.Http.HttpClient" /> instances.
        /// </summary>
        public static class HttpClientNames
        {
            /// <summary>
            /// The named HTTP client that can communicate with the member manager API server using
            /// authentication bearer tokens.
            /// </summary>
            public const string ServerApi = "ServerApi";

            /// <summary>
            /// The named HTTP client that can communicate with the member manager API server anonymously.
            /// </summary>
            public const string ServerApiAnonymous = "ServerApiAnonymous";

            /// <summary>
            /// The named HTTP client configured to talk to the server API without specifying an API version.
            /// </summary>
            public const string ServerApiAuthorizedNonVersioned = "ServerApiAuthorizedNonVersioned";
        }

        /// <summary>
        /// Defines masked patterns used in client-side masked text fields.
        /// </summary>
        public static class MaskPatterns
        {
            /// <summary>
            /// Masked pattern for phone numbers. This supports U.S. phone numbers with three click-through
            /// groups (e.g. (###) - ###-####.
            /// </summary>
            public const string PhoneNumber = "(000) 000-0000";

            /// <summary>
            /// Masked pattern for phone number extensions.
            /// </summary>
            public const string PhoneNumberExtension = "00000";

            /// <summary>
            /// Masked pattern for ABSA numeric.
            /// </summary>
            public const string AbsaNumeric = "00000";

            /// <summary>
            /// Masked pattern for Social Insurance Number.
            /// </summary>
            public const string SocialInsuranceNumber = "000 000 000";

            /// <summary>
            /// Masked pattern for a Canadian postal code.
            /// </summary>
            public const string PostalCode = "a0a 0a0";

            /// <summary>
            /// Masked pattern for a U.S. Zip Code.
            /// </summary>
            public const string ZipCode = "00000";
        }

        /// <summary>
        /// Defines error codes returned by Azure AD B2C.
        /// </summary>
        public static class AzureB2CErrorCodes
        {
            /// <summary>
            /// This user cancelled account registration in the B2C custom policy.
            /// </summary>
            /// <remarks>See https://learn.microsoft.com/en-us/azure/active-directory-b2c/clientless-social-signin.</remarks>
            public const string UserCancelledRegistration = "AADB2C90091";
        }
    }
}
