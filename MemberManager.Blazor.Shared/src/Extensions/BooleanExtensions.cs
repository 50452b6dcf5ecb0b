/*
 * Turns booleans into Yes/No display text, and passes null through unchanged for the nullable
 * form.
 */
namespace MemberManager.Blazor.Shared.Extensions;

public static class BooleanExtensions
{
    public static string ToYesNo(this bool value)
    {
        return value ? "Yes" : "No";
    }

    public static string? ToYesNo(this bool? value)
    {
        return !value.HasValue ? null : value.Value.ToYesNo();
    }
}
