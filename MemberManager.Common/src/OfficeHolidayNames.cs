/*
 * Holiday name strings, one constant per holiday, with AllHolidays returning all twenty names
 * sorted.
 */
namespace MemberManager.Common;

public static class OfficeHolidayNames
{
    public const string BoxingDay = "Boxing Day";
    public const string CanadaDay = "Canada Day";
    public const string ChristmasDay = "Christmas Day";
    public const string ChristmasEve = "Christmas Eve";
    public const string ChristmasEveCopeHoliday = "Christmas Eve (COPE Holiday)";
    public const string CivicHoliday = "Civic Holiday";
    public const string CopeAgreementDayOff = "COPE Agreement Day Off";
    public const string EasterMonday = "Easter Monday";
    public const string FamilyDay = "Family Day";
    public const string GoodFriday = "Good Friday";
    public const string GratuitsDaysOffForChristmas = "Gratuits Days Off for Christmas";
    public const string HeritageDay = "Heritage Day";
    public const string LabourDay = "Labour Day";
    public const string NewYearsDay = "New Years Day";
    public const string NewYearsEve = "New Years Eve";
    public const string NewYearsEveCopeHoliday = "New Years Eve (COPE Holiday)";
    public const string RemembranceDay = "Remembrance Day";
    public const string ThanksgivingDay = "Thanksgiving Day";
    public const string TruthAndReconciliationDay = "Truth & Reconciliation Day";
    public const string VictoriaDay = "Victoria Day";
    
    /// <summary>
    /// Builds a fresh array on each call, so callers may reorder or change the result freely. A
    /// holiday constant added above appears here only if it is also added to this list.
    /// </summary>
    public static string[] AllHolidays()
    {
        string[] holidayValues =
        [
            BoxingDay, CanadaDay, ChristmasDay, ChristmasEve, ChristmasEveCopeHoliday, CivicHoliday, 
            CopeAgreementDayOff, EasterMonday, FamilyDay, GoodFriday, GratuitsDaysOffForChristmas, 
            HeritageDay, LabourDay, NewYearsDay, NewYearsEve, NewYearsEveCopeHoliday, RemembranceDay,  
            ThanksgivingDay, TruthAndReconciliationDay, VictoriaDay
        ];
        // OrderBy uses the default string comparer, which is culture-aware, so under a typical
        // culture "Civic Holiday" sorts before "COPE Agreement Day Off"; an ordinal sort would put
        // COPE first because of its capital O. A name sorts before longer names it begins, as
        // "Christmas Eve" comes before "Christmas Eve (COPE Holiday)".
        return holidayValues.OrderBy(x => x).ToArray();
    }
}
