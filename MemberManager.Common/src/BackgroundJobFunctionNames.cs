/*
 * Defines the kebab-case names of background job functions and groups them into three lists named
 * for all, as-needed and timer functions. Callers check a name against AllValues with
 * IsValidFunctionName and turn a name into a display title with FormatJobName.
 */
namespace MemberManager.Common;

public static class BackgroundJobFunctionNames
{
    public const string SendGridEventCallback = "sendgrid-event-callback";
    public const string CompletePendingPersonTransferOuts = "complete-pending-person-transfer-outs";
    public const string CompletePendingRetirements = "complete-pending-retirements";
    public const string HealthCheck = "health-check";
    public const string Diagnostics = "diagnostics";
    public const string ProcessEmailQueueItem = "process-email-queue-item";
    public const string ProcessSmsQueueItem = "process-sms-queue-item";
    public const string RequisitionSubmissionNotification = "requisition-submission-notification";
    public const string AzureEmailServiceEventListener = "azure-email-service-event-listener";
    public const string SendPersonWithdrawalApplicationToMember = "send-person-withdrawal-application-to-member";
    public const string CloseSickLeaves = "close-sick-leaves";
    public const string UpdateSickLeavesToShortTerm = "update-sick-leaves-to-short-term";
    public const string UpdateSickLeavesToLongTerm = "update-sick-leaves-to-long-term";
    public const string ProcessPersonDeathInternalNotice = "process-person-death-internal-notice";
    public const string ProcessPersonDeathExternalNotice = "process-person-death-external-notice";
    public const string ActivatePersonWithdrawals = "activate-person-withdrawals";
    public const string ExpirePersonWithdrawals = "expire-person-withdrawals";
    public const string CacheAdminPortalUsers = "cache-admin-portal-users";
    public const string RsapEmployerSync = "rsap-employer-sync";
    public const string RsapPersonSync = "rsap-person-sync";
    public const string ExpiringLabourAgreementNotification = "expiring-labour-agreement-notification";
    public const string ExpirePersonMemberRelatedSuspensions = "expire-person-member-related-suspensions";
    public const string CreateAutomaticTransactionBatches = "create-automatic-transaction-batches";
    public const string CreateDuesOwing = "create-dues-owing";
    public const string RemittanceValidation = "remittance-validation";
    public const string AbandonOpenPayments = "abandon-open-payments";
    public const string RegistrantConversion = "registrant-conversion";
    public const string PurgeOutOfWorkList = "purge-out-of-work-list";
    public const string SendGrievanceNotifications = "send-grievance-notifications";

    /// <summary>
    /// Each access builds a new list, so a caller that changes the returned list does not affect
    /// later reads. IsValidFunctionName checks names against this list only.
    /// </summary>
    public static List<string> AllValues => new()
    {
        ActivatePersonWithdrawals,
        ExpirePersonWithdrawals,
        CompletePendingPersonTransferOuts,
        CompletePendingRetirements,
        UpdateSickLeavesToShortTerm,
        UpdateSickLeavesToLongTerm,
        CloseSickLeaves,
        Diagnostics,
        HealthCheck,
        ProcessEmailQueueItem,
        ProcessPersonDeathInternalNotice,
        ProcessPersonDeathExternalNotice,
        ProcessSmsQueueItem,
        RequisitionSubmissionNotification,
        SendPersonWithdrawalApplicationToMember,
        RsapEmployerSync,
        RsapPersonSync,
        SendGridEventCallback,
        CacheAdminPortalUsers,
        ExpiringLabourAgreementNotification,
        ExpirePersonMemberRelatedSuspensions,
        CreateAutomaticTransactionBatches,
        CreateDuesOwing,
        RemittanceValidation,
        AbandonOpenPayments,
        RegistrantConversion,
        PurgeOutOfWorkList,
        SendGrievanceNotifications
    };

    /// <summary>
    /// Built fresh on each access. Nothing in this class ties the three lists together, so adding a
    /// constant means adding it by hand to each list that should contain it.
    /// </summary>
    public static List<string> AsNeededFunctions => new()
    {
        Diagnostics,
        HealthCheck,
        ProcessEmailQueueItem,
        ProcessPersonDeathInternalNotice,
        ProcessPersonDeathExternalNotice,
        ProcessSmsQueueItem,
        RequisitionSubmissionNotification,
        AzureEmailServiceEventListener,
        SendGridEventCallback,
        SendPersonWithdrawalApplicationToMember,
        RemittanceValidation
    };

    /// <summary>
    /// Built fresh on each access, like the other two lists.
    /// </summary>
    public static List<string> TimerFunctions => new()
    {
        ActivatePersonWithdrawals,
        ExpirePersonWithdrawals,
        CompletePendingPersonTransferOuts,
        CompletePendingRetirements,
        UpdateSickLeavesToShortTerm,
        UpdateSickLeavesToLongTerm,
        CloseSickLeaves,
        CacheAdminPortalUsers,
        ExpiringLabourAgreementNotification,
        ExpirePersonMemberRelatedSuspensions,
        CreateAutomaticTransactionBatches,
        CreateDuesOwing,
        AbandonOpenPayments,
        RegistrantConversion,
        PurgeOutOfWorkList,
        RsapEmployerSync,
        RsapPersonSync,
        SendGrievanceNotifications
    };

    /// <summary>
    /// Null, empty or whitespace names are rejected before the lookup. The list comparison is
    /// ordinal and case-sensitive, so "Health-Check" fails while "health-check" passes.
    /// </summary>
    public static bool IsValidFunctionName(string functionName)
    {
        if (string.IsNullOrWhiteSpace(functionName))
        {
            return false;
        }

        return AllValues.Contains(functionName);
    }

    /// <summary>
    /// Splits on hyphens, capitalizes the first letter of each part and joins the parts with
    /// spaces, so "complete-pending-retirements" becomes "Complete Pending Retirements". Null or
    /// blank input is returned unchanged. RemoveEmptyEntries drops the empty parts left by doubled
    /// or edge hyphens, so s.First() always has a character.
    /// </summary>
    public static string FormatJobName(string jobName)
    {
        if (string.IsNullOrWhiteSpace(jobName))
        {
            return jobName;
        }

        var parts = jobName.Split("-", StringSplitOptions.RemoveEmptyEntries);

        var words = parts.Select(s =>
        {
            var firstChar = char.ToUpper(s.First());
            // s[1..] is empty for a one-letter part, so "a-b" becomes "A B".
            return $"{firstChar}{s[1..]}";
        });

        return string.Join(" ", words);
    }
}
