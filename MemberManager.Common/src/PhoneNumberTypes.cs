/*
 * Phone type strings, with shared lists of all five types and of the three business types.
 */
namespace MemberManager.Common;

public static class PhoneNumberTypes
{
    public const string HomePhoneNumberType = "Home";
    public const string MobilePhoneNumberType = "Mobile";
    public const string FaxNumberType = "Fax";
    public const string OfficeNumberType = "Work";
    public const string SiteNumberType = "Site";

    /// <summary>
    /// Shared mutable static lists, so a change made by any caller is seen by all; every value fits
    /// NumberType's ten-character limit.
    /// </summary>
    public static List<string> AllValues =
    [
        HomePhoneNumberType,
        MobilePhoneNumberType,
        FaxNumberType,
        OfficeNumberType,
        SiteNumberType,
    ];

    public static List<string> BusinessNumberTypes =
    [
        FaxNumberType,
        OfficeNumberType,
        SiteNumberType
    ];
}
