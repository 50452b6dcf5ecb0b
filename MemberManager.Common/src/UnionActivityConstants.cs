/*
 * Status names, file types and status checks for several kinds of union activity file, with one
 * nested class per file kind. Only the withdrawal, membership and suspension status classes carry
 * logic: each validates a string against its private full list, then tests it against its closed
 * list, and IsOpenState is the negation of IsClosedState. They differ on blank input:
 * WithdrawalFileStatus throws, while the membership and suspension checks return false. Every
 * check uses LINQ Contains on string arrays, so matching is exact and case-sensitive.
 */
using System;
using System.Linq;

namespace MemberManager.Common;

/// <summary>
/// Sort of a catch-all for miscellaneous union activity constants. Mostly, it is probably best to abstract
/// the logic of how things work using instance methods of the entities themselves as much as possible, but this
/// class can be useful for times when you are not working with instances for some reason
/// </summary>
public static class UnionActivityConstants
{
    private const string GlobalPending = "Pending";
    private const string GlobalClosed = "Closed";
    public static class WithdrawalFileStatus
    {
        public const string Pending = "Pending";
        public const string Active = "Active";
        public const string Deposited = "Deposited";
        public const string Renewed = "Renewed";
        public const string Expired = "Expired";
        public const string Cancelled = "Cancelled";

        private static readonly string[] ActiveStates = {Active};
        /// <summary>
        /// Pending and Active are the only statuses outside this list, so IsOpenState returns true
        /// for just those two.
        /// </summary>
        public static readonly string[] ClosedStates = {"Deposited","Renewed","Expired","Cancelled"};

        private static readonly string[] AllStatuses = 
        {
            Pending,
            Active,
            Deposited,
            Renewed,
            Expired,
            Cancelled,
        };

        /// <summary>
        /// Runs the blank and list checks before calling IsClosedState, which repeats them. For
        /// example, "Pending" returns true, "Expired" returns false, "" throws
        /// ArgumentNullException and "pending" throws ArgumentOutOfRangeException.
        /// </summary>
        public static bool IsOpenState(string fileStatus)
        {
            if (string.IsNullOrWhiteSpace(fileStatus))
            {
                throw new ArgumentNullException(nameof(fileStatus));
            }

            if (!IsValidStatus(fileStatus))
            {
                throw new ArgumentOutOfRangeException(nameof(fileStatus));
            }

            return !IsClosedState(fileStatus);
        }

        /// <summary>
        /// True only for "Active"; "Pending" counts as open but not active, so IsOpenState and
        /// IsActiveState can give different answers for a pending file.
        /// </summary>
        public static bool IsActiveState(string fileStatus)
        {
            if (string.IsNullOrWhiteSpace(fileStatus))
            {
                throw new ArgumentNullException(nameof(fileStatus));
            }
        
            if (!IsValidStatus(fileStatus))
            {
                throw new ArgumentOutOfRangeException(nameof(fileStatus));
            }

            return ActiveStates.Contains(fileStatus);
        }
    
        public static bool IsClosedState(string fileStatus)
        {
            if (string.IsNullOrWhiteSpace(fileStatus))
            {
                throw new ArgumentNullException(nameof(fileStatus));
            }

            if (!IsValidStatus(fileStatus))
            {
                throw new ArgumentOutOfRangeException(nameof(fileStatus));
            }

            return ClosedStates.Contains(fileStatus);
        }
        
        /// <summary>
        /// Returns false for blank input instead of throwing; the public checks test for blank
        /// first, so they throw ArgumentNullException before reaching this method.
        /// </summary>
        private static bool IsValidStatus(string fileStatus)
        {
            if (string.IsNullOrWhiteSpace(fileStatus))
            {
                return false;
            }

            return AllStatuses.Contains(fileStatus);
        }
    }

    
    public static class MembershipFileStatus
    {
        // States visible to users
        public const string Pending = "Pending";
        public const string Approved = "Approved";
        public const string Rejected = "Rejected";
        public const string Inactive = "Inactive";
        public const string Closed = "Closed";
        
        /// <summary>
        /// Actions that show up on the approve / deny file screen and can be chosen by an administrator
        /// </summary>
        public static readonly string[] FileDecisionSetStates = {Approved, Rejected, Inactive};

        /// <summary>
        /// Pending and Approved are the open statuses. Of the decision choices, Approved leaves a
        /// file open while Rejected and Inactive close it.
        /// </summary>
        public static readonly string[] ClosedStates = {Inactive, Rejected, Closed};

        private static readonly string[] AllStatuses = {Pending, Approved, Rejected, Inactive, Closed};

        private static bool IsValidStatus(string fileStatus)
        {
            if (string.IsNullOrWhiteSpace(fileStatus))
            {
                return false;
            }

            return AllStatuses.Contains(fileStatus);
        }

        /// <summary>
        /// Blank input returns false here and in IsClosedState, so a blank status is reported as
        /// neither open nor closed; a non-blank unknown status throws ArgumentOutOfRangeException.
        /// For example, "Approved" is valid and not closed, so it returns true.
        /// </summary>
        public static bool IsOpenState(string fileStatus)
        {
            if (string.IsNullOrWhiteSpace(fileStatus))
            {
                return false;
            }
            if (!IsValidStatus(fileStatus))
            {
                throw new ArgumentOutOfRangeException(nameof(fileStatus));
            }
            return !IsClosedState(fileStatus);
        }

        public static bool IsClosedState(string fileStatus)
        {
            if (string.IsNullOrWhiteSpace(fileStatus))
            {
                return false;
            }
            
            if (!IsValidStatus(fileStatus))
            {
                throw new ArgumentOutOfRangeException(nameof(fileStatus));
            }
            return ClosedStates.Contains(fileStatus);
        }
    }

    public static class MembershipFileTypes
    {
        public const string FieldMembership = "Field Membership";
        public const string ApprenticeMembership = "Apprentice Membership";
        public const string ShopMembership = "Shop Membership";
        public const string TransferIn = "Transfer In";
        public const string Reinstatement = "Reinstatement";
        public const string ReturnFromWithdrawal = "Return From Withdrawal";
        
        /// <summary>
        /// These two types appear in AllTypes but not in UserSelectableTypes, which holds the other
        /// four. Each of these properties builds a new array on every read.
        /// </summary>
        public static string[] ResumingServiceTypes => [
            Reinstatement,ReturnFromWithdrawal
        ];
        
        /// <summary>
        /// Gets the names of all union activity membership file type options the end user might want to choose while in the Admin Portal
        /// </summary>
        public static string[] UserSelectableTypes => [
            ApprenticeMembership, FieldMembership, ShopMembership, TransferIn
        ];

        /// <summary>
        /// Gets the full list of all union activity membership file type options that exist in the system
        /// </summary>
        public static string[] AllTypes => [
            FieldMembership, ApprenticeMembership, ShopMembership, Reinstatement, TransferIn, ReturnFromWithdrawal
        ];
    }

    public static class MembershipSuspensionStatus
    {
        public const string Active = "Active";
        public const string Reinstated = "Reinstated";
        public const string Expired = "Expired";

        public static string[] AllStatuses => [
            Active,Reinstated,Expired
        ];

        public static string[] ClosedStates => [
            Reinstated,Expired
        ];

        /// <summary>
        /// Handles blank and unknown input the same way as the membership check: "Active" returns
        /// false, and "Reinstated" or "Expired" return true. This class has no IsOpenState.
        /// </summary>
        public static bool IsClosedState(string fileStatus)
        {
            if (string.IsNullOrWhiteSpace(fileStatus))
            {
                return false;
            }
            
            if (!IsValidStatus(fileStatus))
            {
                throw new ArgumentOutOfRangeException(nameof(fileStatus));
            }
            return ClosedStates.Contains(fileStatus);
        }
        
        private static bool IsValidStatus(string fileStatus)
        {
            if (string.IsNullOrWhiteSpace(fileStatus))
            {
                return false;
            }

            return AllStatuses.Contains(fileStatus);
        }
    }

    public static class MembershipSuspensionSettings
    {
        /// <summary>
        /// A whole-number count of days; this class only defines it and applies no rule with it.
        /// </summary>
        public const int DaysUntilEditingDisabled = 30;
    }
    
    /// <summary>
    /// This class and the two after it hold only status constants, with no lists or checks, so
    /// callers compare against the constants directly.
    /// </summary>
    public static class RetirementFileStatus
    {
        public const string Pending = "Pending";
        public const string Retired = "Retired";
        public const string Closed = "Closed";
    }
    
    public static class SickLeaveFileStatus
    {
        public const string Pending = "Pending";
        public const string ShortTerm = "Short Term";
        public const string LongTerm = "Long Term";
        public const string Closed = "Closed";
    }
    public static class TransferOutFileStatus
    {
        public const string Pending = "Pending";
        public const string Transferred = "Transferred";
        public const string Cancelled = "Cancelled";
    }
}
