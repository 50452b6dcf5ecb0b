/*
 * One delivery event for a logged communication, with a readable text form.
 */
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Communication;

public class CommunicationLogItemEventDto
{
    public string EventType { get; set; }
    public DateTimeOffset Timestamp { get; set; }
    public string RecipientAddress { get; set; }
    public string SenderAddress { get; set; }

    /// <summary>
    /// Only Newtonsoft's ignore attribute is applied here, so System.Text.Json would still write
    /// this property.
    /// </summary>
    [JsonIgnore]
    public DateTimeOffset TimestampLocalTime => Timestamp.ToLocalTime();

    /// <summary>
    /// The recipient is prefixed only when it has non-whitespace text. The timestamp is formatted
    /// from Timestamp as stored, not from TimestampLocalTime, using the month name, the day, the
    /// year, a 12-hour time and an AM/PM designator.
    /// </summary>
    public override string ToString()
    {
        if (!string.IsNullOrWhiteSpace(RecipientAddress))
            return $"{RecipientAddress} - {EventType} - {Timestamp:MMMM d, yyyy h:mm tt}";
        return $"{EventType} - {Timestamp:MMMM d, yyyy h:mm tt}";
    }
}
