/*
 * Links an employer contact to a requisition. Both ids are checked by the project's GuidRequired
 * attribute with their own messages.
 */
using MemberManager.Common;
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.OEP
{
    public class RequisitionEmployerContactSubscriberDto: AuditInformationDtoBase
    {
        public Guid RequisitionEmployerContactSubscriberId { get; set; }

        [GuidRequired(ErrorMessage = "Requisition Id is required")]
        [Display(Name = "Requisition ID")]
        public Guid RequisitionId { get; set; }

        /// <summary>
        /// Unlike RequisitionId, the contact id is nullable, so an instance can hold no contact at
        /// all until one is assigned.
        /// </summary>
        [GuidRequired(ErrorMessage = "The Employer Contact field is required")]
        [Display(Name = "Contact")]
        public Guid? CompanyContactId { get; set; }
    }
}
