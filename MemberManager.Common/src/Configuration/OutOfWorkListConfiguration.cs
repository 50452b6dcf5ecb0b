/*
 * Holds the IDs of the out-of-work lists, thirteen in all, defaulting to 1 through 13 in
 * declaration order, and checks that every one is positive.
 */
namespace MemberManager.Common.Configuration;

public class OutOfWorkListConfiguration
{
    /// <summary>
    /// Rebuilt from the current property values on each read, so a new list ID must be added here
    /// too, or the validity check will not see it.
    /// </summary>
    public List<int> AllValues => [
        APA,
        BoilermakerApprenticeFirstYear,
        BoilermakerApprenticeSecondYear,
        BoilermakerApprenticeThirdYear,
        BoilermakerJourneyman,
        Permits,
        Retired,
        Shop,
        TravelCards,
        WelderApprenticeFirstYear,
        WelderApprenticeSecondYear,
        WelderApprenticeThirdYear,
        WelderApprenticeJourneyman
    ];

    public int APA { get; set; } = 1;
    public int BoilermakerApprenticeFirstYear { get; set; } = 2;
    public int BoilermakerApprenticeSecondYear { get; set; } = 3;
    public int BoilermakerApprenticeThirdYear { get; set; } = 4;
    public int BoilermakerJourneyman { get; set; } = 5;
    public int Permits { get; set; } = 6;
    public int Retired { get; set; } = 7;
    public int Shop { get; set; } = 8;
    public int TravelCards { get; set; } = 9;
    public int WelderApprenticeFirstYear { get; set; } = 10;
    public int WelderApprenticeSecondYear { get; set; } = 11;
    public int WelderApprenticeThirdYear { get; set; } = 12;
    public int WelderApprenticeJourneyman { get; set; } = 13;

    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
