/*
 * Holds the display names of the reports as string constants, the kind of text
 * ReportRequestDto.ReportName carries to name the report to run. Callers refer to these names
 * instead of repeating the literals, so a report's name is spelled the same everywhere. Some
 * values end in "Report" and others do not, so take the exact constant rather than building a name
 * from its identifier.
 */
using System.Collections.Generic;

namespace MemberManager.Common;

/// <summary>
/// Every member is const, so the members are read through the class name and never need an
/// instance.
/// </summary>
public class ReportNameConstants
{
    /// <summary>
    /// Const strings are copied into the calling assemblies when they compile, so changing a value
    /// here only reaches callers once they are rebuilt.
    /// </summary>
    public const string DailyDispatchSummaryReportName = "Daily Dispatch Summary";
    public const string DailyPostInListReportName = "Daily Post In List";
    /// <summary>
    /// The value begins with "Job Request" rather than matching the constant's name, so look a
    /// report up by this exact text.
    /// </summary>
    public const string DispatchSlipReportName = "Job Request Dispatch Slip";
    public const string DispatchHistoryReportName = "Dispatch History";
    public const string MembersCurrentlyWorkingReportName = "Members Currently Working";
    public const string JobRequestFormReportName = "Job Request Form";
    public const string WeldTestRequestFormReportName = "Weld Test Request Form";
    public const string DeathAssessmentDueLetterReportName = "Death Assessment Due Letter";
    public const string DeceasedMembersListReportName = "Deceased Members List";
    public const string SickMembersReportName = "Sick Members Report";
    public const string WithdrawalCardApplicationLetterReportName = "Withdrawal Card Application Letter";
    public const string ReferenceLetterReportName = "Reference Letter";
    public const string TravelCardLetterReportName = "Travel Card Letter";
    public const string TransferInCardRequestLetterReportName = "Transfer In Card Request Letter";
    public const string IbbMembershipCardReportName = "IBB Membership Card";
    public const string MembershipApprovalLetterReportName = "Membership Approval Letter";
    public const string ReceivedReplacementMembershipCardLetterReportName = "Received Replacement Membership Card Letter";
    public const string RequestForReplacementMembershipCardLetterReportName = "Request For Replacement Membership Card Letter";
    public const string RequestForReplacementRetiredMembersCardLetterReportName = "Request For Replacement Retired Members Card Letter";
    public const string RetiredMembersCardApplicationLetterReportName = "Retired Members Card Application Letter";
    public const string RetiredMembersCardLetterReportName = "Retired Members Card Letter";
    public const string GrievanceLetterReportName = "Grievance Letter";
    public const string GrievanceWithdrawalLetterReportName = "Grievance Withdrawal Letter";
    public const string PaymentReceiptReportName = "Payment Receipt";
    public const string BatchSummaryReportName = "Batch Summary Report";
    public const string BatchDetailReportName = "Batch Detail Report";
    public const string TaxReceiptReportName = "Tax Receipt";
}
