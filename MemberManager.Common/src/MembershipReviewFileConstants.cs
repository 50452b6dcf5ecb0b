/*
 * Three review-file status strings with matching predicates. Each predicate returns false for
 * null, empty or whitespace input instead of throwing.
 */
namespace MemberManager.Common;

public class MembershipReviewFileConstants
{
    public const string Open = "Open";
    public const string Closed = "Closed";
    public const string Cancelled = "Cancelled";
    
    public static bool IsClosedStatus(string fileStatus)
    {
        if (string.IsNullOrWhiteSpace(fileStatus))
        {
            return false;
        }

        // Ordinal comparison ignoring case: "closed" and "CLOSED" match, but " Closed" with
        // surrounding spaces does not, since nothing is trimmed.
        return fileStatus.Equals(Closed, StringComparison.OrdinalIgnoreCase);
    }

    public static bool IsCancelledStatus(string fileStatus)
    {
        if (string.IsNullOrWhiteSpace(fileStatus))
        {
            return false;
        }

        return fileStatus.Equals(Cancelled, StringComparison.OrdinalIgnoreCase);
    }

    public static bool IsOpenStatus(string fileStatus)
    {
        if (string.IsNullOrWhiteSpace(fileStatus))
        {
            return false;
        }

        return fileStatus.Equals(Open, StringComparison.OrdinalIgnoreCase);
    }
}
