/*
 * Holds the title and optional caption shown for an unhandled error, with default wording for
 * each.
 */
namespace MemberManager.Blazor.Shared.Models;

public class UnhandledErrorDisplayOptions
{
    public string TitleText { get; set; } = "Sorry, an error occurred";
    public string? CaptionText { get; set; } = "This error has been logged. If it continues, please contact support";
}
