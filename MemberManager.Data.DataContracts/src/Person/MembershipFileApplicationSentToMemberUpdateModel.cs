/*
 * Carries a membership file id and the date the application was sent to the member. The date is
 * nullable, so an unset value stays null and the Required check can reject it instead of accepting
 * a default date.
 */
using MemberManager.Common.Annotations;
using System;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person
{
    public class MembershipFileApplicationSentToMemberUpdateModel
    {
        /// <summary>
        ///  property for  MembershipFileId (membershipFile.membership_file_id)
        /// </summary>
        [GuidRequired]
        public Guid MembershipFileId { get; set; }
        /// <summary>
        ///  property for  ApplicationSentToMemberDate (membershipFile.application_sent_to_member_date)
        /// </summary>
        [Required]
        [Display(Name = "Application Sent to Member")]
        public DateOnly? ApplicationSentToMemberDate { get; set; }
    }
}
