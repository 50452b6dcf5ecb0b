/*
 * Flat member row carrying identity, membership type and status, birth date, address, contact
 * details, dues position, latest enrollment activity, lodge transfer and retirement. Length limits
 * are declared on the text fields. Several date-like values are held as text.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person
{
    public class QualityControlCouncilMemberListItem
    {
        public Guid PersonId { get; set; }

        [StringLength(10)]
        public string? RegistrationNumber { get; set; }
        
        /// <summary>
        /// Held as text with an 11-character limit; no format check is applied here.
        /// </summary>
        [StringLength(11)]
        public string? SocialInsuranceNumber { get; set; }
        
        [StringLength(200)]
        public string? MemberType { get; set; }
        
        [StringLength(200)]
        public string? MemberStatusType { get; set; }
        
        [StringLength(40)]
        public string? FirstName { get; set; }
        
        [StringLength(100)]
        public string? MiddleName { get; set; }
        
        [StringLength(40)]
        public string? LastName { get; set; }
        
        /// <summary>
        /// Birth date is the only true date type among the date-like fields.
        /// </summary>
        public DateOnly? BirthDate { get; set; }
        
        [StringLength(200)]
        public string? Address1 { get; set; }
        
        [StringLength(200)]
        public string? Address2 { get; set; }
        
        [StringLength(100)]
        public string? City { get; set; }
        
        [StringLength(50)]
        public string? Province { get; set; }
        
        [StringLength(10)]
        public string? PostalCode { get; set; }
        
        [StringLength(256)]
        public string? EmailAddress { get; set; }
        
        /// <summary>
        /// Each phone number is paired with a short text type field of up to 10 characters.
        /// </summary>
        [StringLength(26)]
        public string? PrimaryPhoneNumber { get; set; }
        
        [StringLength(10)]
        public string? PrimaryPhoneNumberType { get; set; }
        
        [StringLength(26)]
        public string? SecondaryPhoneNumber { get; set; }
        
        [StringLength(10)]
        public string? SecondaryPhoneNumberType { get; set; }
        
        /// <summary>
        /// Held as a string of up to 10 characters rather than a date or pay period type, so any
        /// ordering or parsing happens elsewhere.
        /// </summary>
        [StringLength(10)]
        public string? OldestUnionDuesOutstanding { get; set; }
        
        /// <summary>
        /// Nullable decimal, so "no credits recorded" (null) is distinct from a zero balance.
        /// </summary>
        public decimal? DuesCreditsAvailable { get; set; }

        /// <summary>
        /// Non-nullable, so a row without a projection shows 0 rather than null.
        /// </summary>
        public int ProjectedUnionDuesCoveredCount { get; set; }

        /// <summary>
        /// The pay period is kept as text beside the count above.
        /// </summary>
        [StringLength(10)]
        public string? ProjectedUnionDuesCoveredPayPeriod { get; set; }
        
        [StringLength(200)]
        public string? LatestEnrollmentMembershipActivity { get; set; }
        
        /// <summary>
        /// Like RetirementDate below, a date kept as text of up to 10 characters; sorting it sorts
        /// the strings, not the dates.
        /// </summary>
        [StringLength(10)]
        public string? LatestMembershipActivityDate { get; set; }

        [StringLength(200)]
        public string? LodgeTransfer { get; set; }

        [StringLength(10)]
        public string? RetirementDate { get; set; }
    }
}
