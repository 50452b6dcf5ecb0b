/*
 * Reasons for waiving union fees, stored as IDs defaulting to 1 through 8, with a check that all
 * eight are positive.
 */
namespace MemberManager.Common.Configuration;

public class UnionFeesWaiveReasonConfiguration
{
    /// <summary>
    /// A new reason property left out of this list would be ignored by IsConfigurationValid, since
    /// only listed IDs are tested.
    /// </summary>
    public List<int> AllValues => [
        OtherReasonId,
        ShortTermSickReasonId,
        LongTermSickReasonId,
        DeceasedReasonId,
        RetiredReasonId,
        WithdrawnReasonId,
        TransferredOutReasonId,
        WaivedShortfallChargeReasonId
        ];

    public int OtherReasonId { get; set; } = 1;
    public int ShortTermSickReasonId { get; set; } = 2;
    public int LongTermSickReasonId { get; set; } = 3;
    public int DeceasedReasonId { get; set; } = 4;
    public int RetiredReasonId { get; set; } = 5;
    public int WithdrawnReasonId { get; set; } = 6;
    public int TransferredOutReasonId { get; set; } = 7;
    public int WaivedShortfallChargeReasonId { get; set; } = 8;

    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
