using System;

namespace MemberManager.Common;

/// <summary>
/// Server constant values represent standardized values used by the server that might be used by timer functions,
/// web controller actions, API methods, or internal methods or service classes or repositories. These are values
/// that are safe to expose to the public. 
/// </summary>
public static class ServerConstants
{
    public static class ApiErrorMessages
    {
        /// <summary>
        /// These messages are returned to API callers and meant to be shown to end users.
        /// </summary>
        public const string QueryTooBroad = "This query is too broad and will result in a large number of results. Please provide more search criteria.";
        public const string EmptyIdsNotPermitted = "Empty IDs are not permitted";
        public const string NoRecordMatchingId = "No record found matching this id";
        public const string NoPersonMatchingId = "No person found matching this id";
        public const string NoEmployerMatchingId = "No employer found matching this id";
        public const string NoUserMatchingId = "No user found matching this id";
        public const string NoModelPosted = "No model posted";
        public const string DuplicateRecordPosted = "A record with these values already exists. Duplicates are not permitted.";
        public const string NoSearchCriteriaPosted = "No search criteria posted";
        public const string NoBinaryDataPosted = "No binary data posted";
        public const string ForbiddenFileExtension = "This file type is not permitted";
        public const string InvalidBinaryDataForFileType = "The file extension is valid, but the file contents are invalid for the extension type.";
        /// <summary>
        /// Internal wording. The next message is the one phrased for a kiosk user.
        /// </summary>
        public const string KioskUserPersonIdCouldNotBeRetrieved = "An authenticated user's Person ID could not be retrieved from their access token";
        public const string KioskUnableToRetrieveUserInformation = "Unable to retrieve your user information. Please see a dispatcher.";
        public const string PublicApplicationErrorMessage = "There was an internal problem. Please try again or contact the lodge if the problem persists.";
        public const string EmailAddressInUse = "There is already another user with the same email address.";
        public const string RecordLocked = "This record is locked from further edits.";
        public const string FeatureUnavailable = "This feature is currently unavailable. Please try again later or contact the lodge for more information.";
        public const string InvalidPositionType = "The selected position type is invalid";
        public const string PaymentModificationDisabledMessage = "Sorry, but you cannot make changes to this payment because it was created for you by someone else. Please contact the lodge for support.";

        public static class AccountingErrorMessages
        {
            public const string FeeAlreadyPaidInFull = "This fee is already paid in full.";
            public const string FeeAlreadyWaived = "This fee has already been waived.";
            public const string EmployerCannotUpdateRemittance = "This remittance cannot be updated at this time. Please contact the lodge if you need to make changes.";
        }
    }
    
    /// <summary>
    /// Versions of all our internally available APIs
    /// </summary>
    public static class ApiVersions
    {
        /// <summary>
        /// Version strings used to label the internal APIs.
        /// </summary>
        public const string Version1 = "1.0";
        public const string Version2 = "2.0";
    }

    /// <summary>
    /// Claim type names to look up Azure AD claims. Both long URI and short forms exist because
    /// tokens may carry either.
    /// </summary>
    public static class AzureDirectoryClaimTypes
    {
        /// <summary>
        /// Example of how the GUID is output as a string like: '00000000-0000-0000-0000-000000000000'
        /// Can be accessed via <c>User.FindFirstValue(AzureDirectoryClaimTypes.ObjectIdentifierClaimType)</c>
        /// </summary>
        public const string ObjectIdentifierClaimType = "http://schemas.microsoft.com/identity/claims/objectidentifier";
        
        /// <summary>
        /// Example of how the GUID is output as a string like: '00000000-0000-0000-0000-000000000000'
        /// Can be accessed via <c>User.FindFirstValue(AzureDirectoryClaimTypes.BlazorObjectIdentifierClaimType)</c>
        /// </summary>
        public const string BlazorObjectIdentifierClaimType = "oid";

        /// <summary>
        /// Example of how the GUID is output as a string like: '00000000-0000-0000-0000-000000000000'
        /// Can be accessed via <c>User.FindFirstValue(AzureDirectoryClaimTypes.BlazorTenantIdClaimType)</c>
        /// </summary>
        public const string BlazorTenantIdClaimType = "tid";
        
        /// <summary>
        /// Example of how the GUID is output as a string like: '00000000-0000-0000-0000-000000000000'
        /// Can be accessed via <c>User.FindFirstValue(AzureDirectoryClaimTypes.TenantIdClaimType)</c>
        /// </summary>
        public const string TenantIdClaimType = "http://schemas.microsoft.com/identity/claims/tenantid";
        
        /// <summary>
        /// Can be accessed via <c>User.FindFirstValue(AzureDirectoryClaimTypes.UniqueNameClaimType)</c>
        /// </summary>
        public const string UniqueNameClaimType = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name";
        
        /// <summary>
        /// Can be accessed via <c>User.FindFirstValue(AzureDirectoryClaimTypes.UpnClaimType)</c>
        /// </summary>
        public const string UpnClaimType = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/upn";
        
        /// <summary>
        /// Can be accessed via <c>User.FindFirstValue(AzureDirectoryClaimTypes.EmailsClaimType)</c>
        /// </summary>
        public const string EmailsClaimType = "emails";
    }

    /// <summary>
    /// Connection string names for database
    /// </summary>
    public static class ConnectionStringNames
    {
        /// <summary>
        /// Key looked up in the connection strings configuration. Renaming it breaks the lookup.
        /// </summary>
        public const string MemberManagerDbContextConnectionName = "MemberManagerDbContextConnection";
        
        /// <summary>
        /// Any remaining use of this name produces an obsolete warning at compile time.
        /// </summary>
        [Obsolete("This connection string is obsolete. Instead, add 'Column Encryption Setting=enabled;' to the base connection string")]
        public const string AlwaysEncryptedMemberManagerDbContextConnectionName = "AlwaysEncryptedMemberManagerDbContextConnection";
    }
    
    public static class DataProtectionPurposes
    {
        /// <summary>
        /// This is a Data Protection purpose string. Changing it makes SINs protected under the old
        /// purpose unreadable.
        /// </summary>
        public const string SinProtection = "SIN-Protection";
    }

    /// <summary>
    /// Constants to represent termination sources or origins that can be passed in call queue parameters
    /// useful for determining why a person was checked out or dispatch out, or out of work
    /// </summary>
    public static class JobDispatchTerminationSources
    {
        public const string MemberPortal = "Member Portal";
    }
    
    /// <summary>
    /// A series of constants with Kiosk-specific security claims or tenant access
    /// </summary>
    public static class KioskUserConstants
    {
        /// <summary>
        /// Typically used in domain model user entities to indicate a user was registered by the kiosk
        /// </summary>
        public const string TenantId = "KIOSK";
    }

    /// <summary>
    /// Stores the activity type strings used within calls to <c>IActivityLogRepository.AddSensitiveAsync()</c>
    /// </summary>
    public static class SensitiveActivityTypes
    {
        /// <summary>
        /// Activity type text recorded with sensitive log entries. Past entries keep the old text
        /// if this is changed.
        /// </summary>
        public const string ChangedExistingMemberSin = "Changed existing SIN for Person Profile";
        public const string VerifiedGovernmentId = "Verified Person Government ID";
        
        public const string ViewedPersonSinWhileInCheckOffMode = "Viewed SIN for Person using Check Off Mode";
        
        public const string ChangedJobRequestRequestDate = "Changed Job Request Request Date";
        
        public const string ZeroedOutPersonDuesCredits = "Zeroed Out Person Dues Credits";
        public const string ZeroedOutPersonDeathAssessmentCredits = "Zeroed Out Person Death Assessment Credits";

        /// <summary>
        /// Stored abbreviation for an out-of-work list purge.
        /// </summary>
        public const string OutOfWorkListPurge = "OOWL Purge";
    }

    public static class WebUserRegistrationSources
    {
        public const string AdminPortal = "Admin Portal";
        public const string MemberPortal = "Member Portal";
        public const string MobileApp = "Mobile App";
    }
}
