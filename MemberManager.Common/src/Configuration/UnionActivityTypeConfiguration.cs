/*
 * Union activity type IDs, twenty-four in all, defaulting to 1 through 24 in declaration order. A
 * lookup tells whether an ID is a known activity, and a check requires all of them to be positive.
 */
namespace MemberManager.Common.Configuration;

public class UnionActivityTypeConfiguration
{
    /// <summary>
    /// Built fresh from the properties on each read, so both IsValidUnionActivityTypeId and
    /// IsConfigurationValid see configured overrides; an ID missing from this list is rejected by
    /// the lookup and skipped by the positivity check.
    /// </summary>
    public List<int> AllValues => [
        NewProfileCreated,
        Initiated,
        AttendedOrientation,
        Retired,
        Deceased,
        CompletedPreApprenticeshipRequirements,
        MembershipSuspensionReinstatementOverride,
        OnShortTermSickLeave,
        OnLongTermSickLeave,
        OffSickLeave,
        WithdrawalCardTaken,
        WithdrawalCardDeposited,
        WithdrawalCardRenewed,
        WithdrawalCardExpired,
        TransferredOutOfLodge,
        TransferredIntoLodge,
        LocalLodgeTravelCardTaken,
        LocalLodgeTravelCardDeposited,
        TravelCardTakenFromOtherLodge,
        TravelCardReissuedToOtherLodge,
        Suspended,
        MembershipRevoked,
        Reinstated,
        ReturnedFromWithdrawal
        ];

    public int NewProfileCreated { get; set; } = 1;
    public int Initiated { get; set; } = 2;
    public int AttendedOrientation { get; set; } = 3;
    public int Retired { get; set; } = 4;
    public int Deceased { get; set; } = 5;
    public int CompletedPreApprenticeshipRequirements { get; set; } = 6;
    public int MembershipSuspensionReinstatementOverride { get; set; } = 7;
    public int OnShortTermSickLeave { get; set; } = 8;
    public int OnLongTermSickLeave { get; set; } = 9;
    public int OffSickLeave { get; set; } = 10;
    public int WithdrawalCardTaken { get; set; } = 11;
    public int WithdrawalCardDeposited { get; set; } = 12;
    public int WithdrawalCardRenewed { get; set; } = 13;
    public int WithdrawalCardExpired { get; set; } = 14;
    public int TransferredOutOfLodge { get; set; } = 15;
    public int TransferredIntoLodge { get; set; } = 16;
    public int LocalLodgeTravelCardTaken { get; set; } = 17;
    public int LocalLodgeTravelCardDeposited { get; set; } = 18;
    public int TravelCardTakenFromOtherLodge { get; set; } = 19;
    public int TravelCardReissuedToOtherLodge { get; set; } = 20;
    public int Suspended { get; set; } = 21;
    public int MembershipRevoked { get; set; } = 22;
    public int Reinstated { get; set; } = 23;
    public int ReturnedFromWithdrawal { get; set; } = 24;

    /// <summary>
    /// Null and 0 are rejected before the lookup. Example with defaults: 17 returns true and 25
    /// returns false; if Suspended is set to 30, then 30 returns true and 21 returns false.
    /// </summary>
    public bool IsValidUnionActivityTypeId(int? unionActivityTypeId) => unionActivityTypeId switch
    {
        null => false,
        0 => false,
        _ => AllValues.Contains(unionActivityTypeId.Value)
    };
    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
