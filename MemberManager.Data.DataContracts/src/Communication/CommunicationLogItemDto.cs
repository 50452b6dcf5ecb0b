/*
 * A read model for one communication log entry: its recipients, sender, body, attachment ids and
 * delivery events. Computed properties check whether each list is present and pick out the newest
 * event.
 */
using MemberManager.Common;
using MemberManager.Data.DataContracts.Shared;

namespace MemberManager.Data.DataContracts.Communication;

public class CommunicationLogItemDto
{
    public Guid LogEntryId { get; set; }
    public bool IsEditable { get; set; }
    public Guid RelatesToRecordId { get; set; }
    public string RelatesToItemType { get; set; }
    public CommunicationLogEntryTypeDto CommunicationLogEntryType { get; set; }
    public List<string> To { get; set; }
    public List<string> Cc { get; set; }
    public List<string> Bcc { get; set; }
    public string From { get; set; }
    public DateTime CommunicationDateTime { get; set; }
    public string Notes { get; set; }
    public string Body { get; set; }
    public List<Guid> AttachedStoredDocumentIds { get; set; }

    public List<CommunicationLogItemEventDto> Events { get; set; }

    public bool HasEvents => Events != null && Events.Any();

    /// <summary>
    /// A rough HTML test: the body is treated as HTML if, after trimming, it starts with "&lt;" or
    /// ends with "&gt;". "&lt;p&gt;Hi" passes, "x&gt;" passes, and "a &gt; b" does not.
    /// </summary>
    public bool IsPotentiallyHtmlBody => !string.IsNullOrWhiteSpace(Body)
                                         && (Body.Trim().StartsWith("<") || Body.Trim().EndsWith(">"));

    public bool HasTo => To != null && To.Any();
    public bool HasCc => Cc != null && Cc.Any();
    public bool HasBcc => Bcc != null && Bcc.Any();
    /// <summary>
    /// Each of these checks is false for a null list as well as for an empty one.
    /// </summary>
    public bool HasAttachments => AttachedStoredDocumentIds != null && AttachedStoredDocumentIds.Any();

    /// <summary>
    /// This is null when there are no events. Otherwise it returns the event with the latest
    /// Timestamp. The sort is stable, so when timestamps tie, the earliest of the tied events in
    /// the list wins.
    /// </summary>
    public CommunicationLogItemEventDto MostRecentEvent => HasEvents 
        ? Events.OrderByDescending(evt => evt.Timestamp).First() 
        : null;
}
