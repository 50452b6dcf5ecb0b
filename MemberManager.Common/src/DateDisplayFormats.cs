namespace MemberManager.Common;

/// <summary>
/// Defines date / time display constants that can be used in HTML Handlebars templates
/// </summary>
public static class DateDisplayFormats
{
    /// <summary>
    /// This is the date format that MUST be used when passing dates into string queries (e.g. $search). In JavaScript, use
    /// <c>const isoDateString = dateTime.toISOString()</c> to convert the target date to a valid string before you send
    /// this date within a query string.
    /// </summary>
    public const string QueryFormat = "yyyy-MM-ddT00:00:00Z";

    /// <summary>
    /// Example of output: "12-07-2020_12-00-PM". It contains no slashes or colons, so it can be
    /// used in file names.
    /// </summary>
    public const string FullDateAndTimeFileNameFriendly = "MM-dd-yyyy_h-mm-tt";
    
    /// <summary>
    /// Example of output: "Tuesday, December 7, 2020"
    /// </summary>
    public const string FullDate = "dddd, MMMM d, yyyy";
    
    /// <summary>
    /// Example of output: "December 7, 2020" (As opposed to <see cref="FullDate"/> displays "Tuesday, December 7, 2020"
    /// </summary>
    public const string FullDateWithoutDay = "MMMM d, yyyy";
    
    /// <summary>
    /// Example of output: "December 7, 2020 12:00 PM"
    /// </summary>
    public const string FullDateAndTime = "MMMM d, yyyy h:mm tt";

    /// <summary>
    /// Example of output: "Dec 2020"
    /// </summary>
    public const string AbbreviatedMonthAndFullYear = "MMM yyyy";
    /// <summary>
    /// Example of output: "December"
    /// </summary>
    public const string FullMonth = "MMMM";

    /// <summary>
    /// Example of output: "Dec"
    /// </summary>
    public const string AbbreviatedMonth = "MMM";

    /// <summary>
    /// Example of output: "Dec 7, 2020" (Notice single 'd' produces single-digit date if day of month less than 10)
    /// </summary>
    public const string AbbreviatedDate = "MMM d, yyyy";
    
    /// <summary>
    /// Example of output: "Dec 7, 2020 12:00 PM" (Notice single 'd' produces single-digit date if day of month less than 10)
    /// </summary>
    public const string AbbreviatedDateAndTime = "MMM d, yyyy h:mm tt";

    /// <summary>
    /// Example of output: "12/2020"
    /// </summary>
    public const string NumericMonthYear = "MM/yyyy";

    /// <summary>
    /// Example of output: "12-22-2020"
    /// </summary>
    public const string NumericShortDateFileNameFriendly = "MM-dd-yyyy";
    
    /// <summary>
    /// Example of output: "4/1/2020" (Notice single-digit month here)
    /// </summary>
    public const string NumericShortDate = "d";

    /// <summary>
    /// Example of output: "12:55 PM"
    /// </summary>
    public const string Time = "h:mm tt";
}
