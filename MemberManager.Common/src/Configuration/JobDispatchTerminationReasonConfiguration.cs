/*
 * Maps five dispatch termination reasons to ids whose defaults are not contiguous, so AllValues
 * lists exactly these five and nothing between them.
 */
namespace MemberManager.Common.Configuration;

public class JobDispatchTerminationReasonConfiguration
{
    public int DeletedWithinFifteenMinutesReasonId { get; set; } = 32;

    public int LayoffReasonId { get; set; } = 14;

    public int TransferredReasonId { get; set; } = 30;

    public int JobRequestCancelledReasonId { get; set; } = 13;

    public int TradeSchoolReasonId { get; set; } = 29;

    public List<int> AllValues =>
    [
        DeletedWithinFifteenMinutesReasonId, LayoffReasonId, TransferredReasonId, JobRequestCancelledReasonId,
        TradeSchoolReasonId
    ];

    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
