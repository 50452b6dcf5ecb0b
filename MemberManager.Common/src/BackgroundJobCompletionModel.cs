/*
 * Reports whether a background job succeeded, with an optional message.
 */
namespace MemberManager.Common;

public class BackgroundJobCompletionModel
{
    public bool IsSuccess { get; set; }

    public string? Message { get; set; }
}
