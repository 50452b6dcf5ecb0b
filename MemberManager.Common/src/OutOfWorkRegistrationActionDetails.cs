/*
 * Detail texts for out-of-work registration entries, each constant's name prefixed by an action
 * name from OutOfWorkRegistrationActions. Constants ending in StringFormat hold composite-format
 * placeholders to be filled with string.Format, and the rest are fixed text.
 */
namespace MemberManager.Common;

public static class OutOfWorkRegistrationActionDetails
{
    public const string AvailablePhoneCall = "Phone Call";
    public const string AvailableWalkIn = "Walk-In";
    public const string AvailableKioskFobScan = "Kiosk - Fob Scan";
    
    public const string ChangedAvailableStatusApplicantAvailable = "Applicant Available";
    
    /// <summary>
    /// Takes two arguments: {0} goes before "List" and {1} after "#", so "Welder" and 1234 give
    /// "Dispatched from Welder List - Job Request # 1234".
    /// </summary>
    public const string DispatchedAndDeactivatedDetailStringFormat = "Dispatched from {0} List - Job Request # {1}";
    
    /// <summary>
    /// Same text as ReactivatedManualEdit, so the detail alone does not show whether an entry was
    /// dropped or reactivated.
    /// </summary>
    public const string DroppedManualEdit = "Manual Edit";
    public const string DroppedTransferOutOfLodge = "Transferred out of lodge"; 
    public const string DroppedDueToSickLeave = "Placed on sick leave";
    public const string DroppedDead = "Deceased";
    public const string DroppedPrimaryTradeChanged = "Primary trade changed";
    public const string DroppedApprenticeFileDeactivated = "Apprentice file deactivated or closed";
    public const string DroppedListPurge = "List Purge";
    public const string DroppedTransferToOtherOutOfWorkRegistryStringFormat = "Transfer to {0} List";
    
    /// <summary>
    /// Identical text to ReactivatedTerminationReasonStringFormat; {0} takes the reason, so "Quit"
    /// gives "Termination Reason: Quit".
    /// </summary>
    public const string DeactivatedTerminationReasonStringFormat = "Termination Reason: {0}";
    public const string EmploymentRecordDeletedManualDeletionStringFormat = "Manual Deletion - Employment record for Job Request # {0}";
    
    public const string Reactivated = "Reactivated";
    public const string ReactivatedManualEdit = "Manual Edit";
    public const string ReactivatedReturnFromSickLeave = "Reactivated after returning from sick leave";
    public const string ReactivatedTerminationReasonStringFormat = "Termination Reason: {0}";
    
    public const string RegistrationDateChangeManualEditStringFormat = "Manual Edit - Changed from {0}";

    /// <summary>
    /// Takes one argument placed before " List", so "Welder" gives "Welder List"; the two formats
    /// after it wrap the same pattern in longer text.
    /// </summary>
    public const string RegisteredDetailStringFormat = "{0} List";
    public const string RegisteredMemberOnlineRegistrationDetailStringFormat = "Member Online Registration: {0} List";
    public const string RegisteredTransferredFromDetailStringFormat = "Transferred From {0} List";
    public const string TravelCardIssued = "Travel Card Issued";
    public const string TravelCardReissued = "Travel Card Reissued";
    public const string TravelCardDeposited = "Travel Card Deposited";
    public const string TravelCardDepositedWithin30Days = "Travel Card Deposited Within 30 Days";
    public const string TravelCardDeletedWithin30Days = "Travel Card Deleted Within 30 Days";
    public const string MembershipFileApproved = "Membership Approved - Registered to new list";
}
