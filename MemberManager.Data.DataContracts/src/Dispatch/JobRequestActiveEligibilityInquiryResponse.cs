/*
 * Lists the problems that stop a job request from being set active, with eligibility derived from
 * that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MemberManager.Data.DataContracts.Dispatch;

public class JobRequestActiveEligibilityInquiryResponse
{
    public JobRequestActiveEligibilityInquiryResponse()
    {
        // Starts with an empty list, so a fresh response reads as eligible.
        EligibilityProblems = new List<string>();
    }

    public Guid JobRequestId { get; set; }

    public List<string> EligibilityProblems { get; set; }

    /// <summary>
    /// Eligible when the list is null or empty. For example, one problem string makes this false.
    /// </summary>
    public bool IsEligibleToSetActive => EligibilityProblems == null || !EligibilityProblems.Any();
}
