/*
 * Maps four communication log entry kinds to type ids, defaulting to 1 through 4, and reports
 * validity only when every id is positive.
 */
namespace MemberManager.Common.Configuration;

public class CommunicationLogEntryTypeConfiguration
{
    public int EmailTypeId { get; set; } = 1;

    public int SmsTypeId { get; set; } = 2;

    public int PhoneTypeId { get; set; } = 3;

    public int InPersonTypeId { get; set; } = 4;

    public List<int> AllValues =>
    [
        EmailTypeId, SmsTypeId, PhoneTypeId, InPersonTypeId
    ];

    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
