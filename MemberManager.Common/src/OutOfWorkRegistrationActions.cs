/*
 * Upper-case action-name strings for out-of-work registration entries. Some values differ from
 * their member names, such as "RE-ACTIVATED" and "REG. DATE CHANGE".
 */
namespace MemberManager.Common;

public static class OutOfWorkRegistrationActions
{
    public const string AvailabilityRemoved = "AVAILABILITY REMOVED";
    
    public const string Available = "AVAILABLE";
    public const string ChangedAvailableStatus = "CHANGED AVAILABLE STATUS";
    public const string DispatchedAndDeactivated = "DISPATCHED AND DEACTIVATED";
    public const string Dropped = "DROPPED";
    
    public const string EmploymentRecordDeleted = "EMPLOYMENT RECORD DELETED";

    public const string Reactivated = "RE-ACTIVATED";

    public const string RegistrationDateChange = "REG. DATE CHANGE";
    public const string Registered = "REGISTERED";
}
