/*
 * Links a company contact to a job request by their ids, and can also carry the contact object
 * when it is loaded with them.
 */
using MemberManager.Common;
using MemberManager.Data.DataContracts.Company;

namespace MemberManager.Data.DataContracts.Dispatch
{
    public class JobRequestEmployerContactSubscriberDto : AuditInformationDtoBase
    {
        public Guid JobRequestEmployerContactSubscriberId { get; set; }
        public Guid JobRequestId { get; set; }
        public Guid CompanyContactId { get; set; }
        public CompanyContactDto? CompanyContact { get; set; }        
    }
}
