/*
 * Role-name strings for the admin portal, nested by area so callers write paths such as
 * Accounting.Arrears.Read. Each value is a dotted string, and the nesting only groups the
 * constants. The class holds no logic, so what a role stands for rests on the string value alone,
 * not on the member name or where it sits.
 */
namespace MemberManager.Common;

public static class AdminPortalApplicationRoleNames
{
    public const string SystemAdmin = "Global.SystemAdmin"; // Extensive administrative rights - for testers and developers to ensure system works fine even while users might not have all the rights they should be given
    public const string RalviriaAdmin = "Global.RalviriaAdmin";

    public const string BetaFeaturesAccess = "Features.BetaAccess";

    public static class Accounting
    {
        public const string Admin = "Accounting.Admin";
        public const string ReadWrite = "Accounting.ReadWrite";
        /// <summary>
        /// Arrears roles add a third segment, so "Accounting.Arrears.ReadWrite" is a different
        /// string from Accounting.ReadWrite.
        /// </summary>
        public static class Arrears
        {
            public const string Read = "Accounting.Arrears.Read";
            public const string ReadWrite = "Accounting.Arrears.ReadWrite";
        }
    }
    
    /// <summary>
    /// Agency values start with "Apprenticeship." or "PreApprenticeship.", not "Agency.", so the
    /// class name does not appear in them.
    /// </summary>
    public static class Agency
    {
        public const string ApprenticeshipReadWrite = "Apprenticeship.ReadWrite";        
        public const string PreApprenticeshipReadWrite = "PreApprenticeship.ReadWrite";
        public const string PreApprenticeshipRead = "PreApprenticeship.Read";
    }

    public static class Companies
    {
        public const string ReadWrite = "Companies.ReadWrite";
    }

    public static class DeathBenefits
    {
        public const string ReadWrite = "DeathBenefits.ReadWrite";
        public const string Admin = "DeathBenefits.Admin";
    }

    public static class Dispatch
    {
        public const string Admin = "Dispatch.Admin";
        public const string ReadWrite = "Dispatch.ReadWrite";
        public const string Read = "Dispatch.Read";
        
        public const string OutOfWorkListPurger = "Dispatch.OutOfWorkListPurger"; // Super Secure - Only few tech staff should have this unique claim
        
        public static class JobRequest
        {
            public const string ReadWrite = "Dispatch.JobRequest.ReadWrite";
            public const string Read = "Dispatch.JobRequest.Read";
            public static class Stewards
            {
                public const string ReadWrite = "Dispatch.JobRequest.Stewards.ReadWrite";
            }
        }
    }
    
    public static class Grievances
    {
        public const string ReadWrite = "Grievances.ReadWrite";
    }
        
    public static class MemberPortal
    {
        /// <summary>
        /// The value spells its middle segment "CMS" in capitals, while the member name is written
        /// CmsAdmin.
        /// </summary>
        public const string CmsAdmin = "MemberPortal.CMS.Admin";
    }
        
    public static class Members
    {
        public const string ReadWrite = "Members.ReadWrite";
        public const string ReadFullSin = "Members.ReadFullSin";
        /// <summary>
        /// The value is "Members.SuspensionReadWrite", and the value on the
        /// RsapInformationReadWrite line is "Members.RsapReadWrite", so each holds text that its
        /// member name does not fully show.
        /// </summary>
        public const string SuspensionWrite = "Members.SuspensionReadWrite";
        public const string MembershipReviewFileAccess = "Members.MembershipReviewFileAccess";
        public const string RsapInformationReadWrite = "Members.RsapReadWrite";
    }

    public static class Registrants
    {
        public const string ReadWrite = "Registrants.ReadWrite";
        public const string Read = "Registrants.Read";
        public const string Approve = "Registrants.Approve";
    }
}
