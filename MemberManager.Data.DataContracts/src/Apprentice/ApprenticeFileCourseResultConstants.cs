/*
 * Defines the three course result strings and helpers that test a status against them.
 */
namespace MemberManager.Data.DataContracts.Apprentice;

public static class ApprenticeFileCourseResultConstants
{
    public const string Pass = "Pass";
    public const string Fail = "Fail";
    public const string ConditionalPass = "Conditional Pass";

    public static readonly List<string> AllValues = new List<string>
    {
        Pass,
        Fail,
        ConditionalPass
    };

    /// <summary>
    /// Matching is exact and case-sensitive, unlike the helpers below, so "pass" returns false
    /// here; null also returns false.
    /// </summary>
    public static bool IsValidStatus(string status)
    {
        return AllValues.Contains(status);
    }

    /// <summary>
    /// Uses a case-insensitive ordinal compare, so "PASS" matches and null returns false without
    /// throwing; the two helpers below work the same way.
    /// </summary>
    public static bool IsPassStatus(string status)
    {
        return String.Equals(status, Pass, StringComparison.OrdinalIgnoreCase);
    }

    public static bool IsFailStatus(string status)
    {
        return String.Equals(status, Fail, StringComparison.OrdinalIgnoreCase);
    }

    public static bool IsConditionalPassStatus(string status)
    {
        return String.Equals(status, ConditionalPass, StringComparison.OrdinalIgnoreCase);
    }
}
