/*
 * Holds two configurable apprentice activity type ids; with no defaults both start at zero, so
 * IsConfigurationValid stays false until both are set above zero.
 */
namespace MemberManager.Common.Configuration;

public class ApprenticeActivityTypeConfiguration
{
    public int SentBlueBookTypeId { get; set; }
    public int ReceivedBlueBookTypeId { get; set; }

    public List<int> AllValues => new List<int>()
    {
        SentBlueBookTypeId,
        ReceivedBlueBookTypeId
    };

    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
