/*
 * Event status strings with a list of all four values, plus a format string that puts a
 * cancellation reason after "Event has been cancelled - ".
 */
using System.Collections.Generic;

namespace MemberManager.Common;

public static class UnionEventConstants
{
    public const string EventCancelledReasonStringFormat = "Event has been cancelled - {0}";
    public static class EventStatus
    {
        public const string Open = "Open";
        public const string Closed = "Closed";
        public const string Cancelled = "Cancelled";
        public const string Completed = "Completed";
        public static List<string> AllValues = [Open, Closed, Cancelled, Completed];
    }
}
