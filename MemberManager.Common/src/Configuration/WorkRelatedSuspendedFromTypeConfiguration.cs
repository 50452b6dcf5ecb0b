/*
 * IDs for the kinds of work-related suspension, defaulting to 1 through 7, valid only when every
 * one is positive.
 */
namespace MemberManager.Common.Configuration;

public class WorkRelatedSuspendedFromTypeConfiguration
{
    public List<int> AllValues => [
        OneWorksiteTypeId,
        OneEmployerOneWorksiteTypeId,
        OneEmployerAllWorksitesTypeId,
        BanFromDispatchTypeId,
        OneCampTypeId,
        OneWorksiteOwnerTypeId,
        TakenOffRsapTypeId
        ];

    public int OneWorksiteTypeId { get; set; } = 1;
    public int OneEmployerOneWorksiteTypeId { get; set; } = 2;
    public int OneEmployerAllWorksitesTypeId { get; set; } = 3;
    public int BanFromDispatchTypeId { get; set; } = 4;
    public int OneCampTypeId { get; set; } = 5;
    public int OneWorksiteOwnerTypeId { get; set; } = 6;
    public int TakenOffRsapTypeId { get; set; } = 7;

    /// <summary>
    /// Example: setting BanFromDispatchTypeId to 0 makes this false, since 0 fails v &gt; 0; any
    /// negative value fails the same way.
    /// </summary>
    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
