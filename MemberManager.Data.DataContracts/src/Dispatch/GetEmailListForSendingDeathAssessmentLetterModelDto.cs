/*
 * Bundles a deceased person's summary with the employer contacts and job stewards who are to
 * receive the death assessment letter.
 */
using System.Linq;
using System.Collections.Generic;

namespace MemberManager.Data.DataContracts.Dispatch;

public class GetEmailListForSendingDeathAssessmentLetterModelDto
{
    public PersonDeathSummaryDto PersonDeathSummary { get; set; }

    public List<PersonDeathEmployerContactNoticeRecipientDto> EmployerContactRecipients { get; set; }

    public List<PersonDeathJobStewardNoticeRecipientDto> JobStewardRecipients { get; set; }

    /// <summary>
    /// True if any recipient in either list has a null, empty or whitespace email. A null list
    /// counts as none, because ?.Any() yields null and null == true is false.
    /// </summary>
    public bool HasInvalidRecipients =>
        EmployerContactRecipients?.Any(ecr => string.IsNullOrWhiteSpace(ecr.CompanyContactEmailAddress)) == true ||
        JobStewardRecipients?.Any(jsr => string.IsNullOrWhiteSpace(jsr.JobStewardEmailAddress)) == true;
    
}
