using System;
using System.Collections.Generic;
using System.Linq;

namespace MemberManager.Common;

/// <summary>
/// Stored values are the short names; the descriptions are the text shown to the user.
/// </summary>
public static class RegistrantTypeNames
{
    public const string Field = "Field";
    public const string Apprenticeship = "Apprenticeship";
    public const string Shop = "Shop";

    /// <summary>
    /// The value is the abbreviation, not the full name, unlike the other constants.
    /// </summary>
    public const string QualityControlCouncil = "QCCC";

    public const string FieldDescription = "I am a Journeyperson or Apprentice in a recognized metal trade.";
    public const string ApprenticeshipDescription = "I am looking to start an Apprenticeship.";
    public const string ShopDescription = "I am working or looking to work in a Boilermaker recognized Shop.";
    public const string QualityControlDescription = "I was referred by the Quality Control Council of Canada (QCCC).";

    /// <summary>
    /// A new array on each read, so callers cannot alter the shared set.
    /// </summary>
    public static string[] AllValues => new string[] { Field, Apprenticeship, Shop, QualityControlCouncil };
    /// <summary>
    /// Only Field requires a trade to be chosen. A value added here must also be a valid registrant
    /// type.
    /// </summary>
    public static string[] TradeRequiredValues => new string[] { Field };

    /// <summary>
    /// Returns true if the given registrant type requires that Trade be chosen.
    /// </summary>
    /// <param name="registrantType">The type of registrant. Must be one of the string values defined above</param>
    /// <returns>True if the given registrant type requires that Trade be chosen</returns>
    public static bool IsRegistrantTradeRequired(string registrantType) =>
        !string.IsNullOrWhiteSpace(registrantType) &&
        TradeRequiredValues.Contains(registrantType);

    /// <summary>
    /// Keys must stay unique; adding a duplicate key throws when the class is first initialised.
    /// </summary>
    public static readonly Dictionary<string, string> RegistrantTypes = new Dictionary<string, string>
    {
        { Field, FieldDescription },
        { Apprenticeship, ApprenticeshipDescription },
        { Shop, ShopDescription },
        { QualityControlCouncil, QualityControlDescription }
    };
}
