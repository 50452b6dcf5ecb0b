using System;
using System.Linq;

namespace MemberManager.Common;

/// <summary>
/// These values are the same as RegistrantTypeNames.Field and Shop; keep them matching.
/// </summary>
public static class WorkDivisionNames
{
    public const string Field = "Field";
    public const string Shop = "Shop";

    /// <summary>
    /// Created again on each access, so nothing changes the set of allowed values.
    /// </summary>
    public static string[] AllValues => new string[] { Field, Shop };

    /// <summary>
    /// Returns true if the given work division type is one of the known values.
    /// </summary>
    /// <param name="workDivisionType">The type of work division. Must be one of the string values defined above</param>
    /// <returns>True if the given work division type is valid</returns>
    public static bool IsValid(string workDivisionType) =>
        !string.IsNullOrWhiteSpace(workDivisionType) &&
        AllValues.Contains(workDivisionType);

}
