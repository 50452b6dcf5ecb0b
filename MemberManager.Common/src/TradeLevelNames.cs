/*
 * Defines the two trade level names, and AllValues lists them as Apprentice, then Journeyperson.
 */
namespace MemberManager.Common;
public static class TradeLevelNames
{
    public const string Journeyperson = "Journeyperson";
    public const string Apprentice = "Apprentice";

    public static string[] AllValues = new[] { Apprentice, Journeyperson };
}
