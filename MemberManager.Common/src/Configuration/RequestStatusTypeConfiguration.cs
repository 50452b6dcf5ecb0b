/*
 * Request status type IDs, all without defaults, grouped into open and closed sets, with helpers
 * that test a nullable status ID against those sets.
 */
namespace MemberManager.Common.Configuration;

public class RequestStatusTypeConfiguration
{
    public int NewTypeId { get; set; }
    public int ActiveTypeId { get; set; }
    public int CancelledTypeId { get; set; }
    public int ClosedTypeId { get; set; }
    public int HoldTypeId { get; set; }

    public List<int> ClosedStatuses => [CancelledTypeId, ClosedTypeId];
    public List<int> OpenStatuses => [ActiveTypeId, HoldTypeId, NewTypeId];
    public List<int> AllValues => [NewTypeId, ActiveTypeId, CancelledTypeId, ClosedTypeId, HoldTypeId];
    /// <summary>
    /// Null and 0 return false before the list lookup, so an unset status never matches an ID left
    /// at 0.
    /// </summary>
    public bool IsClosedStatus(int? statusTypeId) => statusTypeId switch
    {
        null => false,
        0 => false,
        _ => ClosedStatuses.Contains(statusTypeId.Value)
    };
    public bool IsOpenStatus(int? statusTypeId) => statusTypeId switch
    {
        null => false,
        0 => false,
        _ => OpenStatuses.Contains(statusTypeId.Value)
    };
    /// <summary>
    /// Compares directly without the null and 0 guards; null never equals an int, so it gives
    /// false.
    /// </summary>
    public bool IsActiveStatus(int? statusTypeId) => statusTypeId == ActiveTypeId;
    public bool IsValidStatus(int? statusTypeId) => statusTypeId switch
    {
        null => false,
        0 => false,
        _ => AllValues.Contains(statusTypeId.Value)
    };
    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
