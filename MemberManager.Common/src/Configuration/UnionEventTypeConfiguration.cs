/*
 * Union event type IDs, defaulting to 1 through 4.
 */
namespace MemberManager.Common.Configuration;

public class UnionEventTypeConfiguration
{
    /// <summary>
    /// Feeds the positivity check; a new event ID must be listed here to be checked.
    /// </summary>
    public List<int> AllValues => [
        UnionMeetingTypeId,
        OrientationMeetingTypeId,
        ArisTrainingTypeId,
        WorksmartTrainingTypeId
        ];

    public int UnionMeetingTypeId { get; set; } = 1;
    public int OrientationMeetingTypeId { get; set; } = 2;
    public int ArisTrainingTypeId { get; set; } = 3;
    public int WorksmartTrainingTypeId { get; set; } = 4;

    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
