namespace MemberManager.Common;

public static class PartnerPortalApplicationRoleNames
{
    /// <summary>
    /// A single role string that grants every Partner Portal authority.
    /// </summary>
    public const string Admin = "Global.Admin"; // Bestows all the authorities available to all roles for everything about dispatch and employer stuff happening in the Partner Portal
    public static class Employer
    {
        public const string OrderRequestsReadWrite = "Employer.OrderRequestsReadWrite";
        public const string JobRequestReadWrite = "Employer.JobRequestReadWrite";
        public const string WorksiteContact = "Employer.WorksiteContact"; // This is for role instances where, once assigned to a user, the Person represented should receive calls in relation to dispatch to workplaces
        /// <summary>
        /// These Employer roles mark contacts as well as permissions, so assigning one also makes
        /// that person a point of contact.
        /// </summary>
        public const string QualityControl = "Employer.QualityControl"; // Indicates a Quality Control Manager has been assigned to this role - usually
        public const string Payroll = "Employer.Payroll"; // Indicates the contact person for remittance-related communications
        public const string LabourRelations = "Employer.LabourRelations"; // Indicates the person verified by the union to show up for personnel appointments (usually the head of personnel at the main office)
    }

    public static class QualityControlCouncil
    {
        public static class Members 
        {
            public const string Read = "QualityControl.Members.Read";
        }
    }

    public static class Step
    {
        /// <summary>
        /// The stored prefix is upper-case "STEP", and role matching on these strings is exact.
        /// </summary>
        public const string Read = "STEP.Read";
    }
}
