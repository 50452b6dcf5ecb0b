/*
 * Holds the member portal's shared client-side state: registrant, person, portal configuration,
 * Jobs Available page state, page title and whether the article nav group is expanded. Each setter
 * stores the value and then calls the base class's NotifyStateChanged with a property name, so
 * subscribers learn which piece changed. PersonMemberInfo, EnvironmentConfiguration and
 * FeatureConfiguration have no fields of their own; they read and write inside Person and
 * Configuration, so those must be set first.
 */
using MemberManager.Blazor.Shared.Services.Implementations;
using MemberManager.Blazor.Shared.Services.Interfaces;
using MemberManager.Common.Configuration;
using MemberManager.Data.DataContracts.Person;
using MemberManager.Data.DataContracts.Web;
using MemberManager.MemberPortal.Client.Models.JobRequests;
using MemberManager.MemberPortal.Client.Services.Interfaces;

namespace MemberManager.MemberPortal.Client.Services.Implementations;

public class MemberPortalApplicationStateContainer : ApplicationStateContainer, IMemberPortalApplicationStateContainer
{
    private readonly ILogger<MemberPortalApplicationStateContainer> logger;
    private RegistrantDto registration;
    private PersonDto person;
    private MemberPortalConfigurationDto configuration;
    private JobsAvailablePageStateModel jobsAvailablePageState;
    private bool articleMudNavGroupExpanded;
    private string pageTitle;

    public MemberPortalApplicationStateContainer(ILogger<MemberPortalApplicationStateContainer> logger)
        : base(logger)
    {
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public RegistrantDto Registration
    {
        get => registration;
        set
        {
            registration = value;
            // The value is assigned before the notification, so handlers that read Registration
            // see the new value.
            NotifyStateChanged(nameof(Registration));
        }
    }

    public PersonDto Person
    {
        get => person;
        set
        {
            person = value;
            NotifyStateChanged(nameof(Person));
        }
    }
    /// <summary>
    /// The getter returns null when no Person is set, but the setter writes into person directly
    /// and throws NullReferenceException in that case. It raises the change under the name Person
    /// because the data lives there.
    /// </summary>
    public PersonMemberInfoDto PersonMemberInfo
    {
        get => person?.MemberInfo;
        set
        {
            person.MemberInfo = value;
            NotifyStateChanged(nameof(Person));
        }
    }

    public JobsAvailablePageStateModel JobsAvailablePageState
    {
        get => jobsAvailablePageState;
        set
        {
            jobsAvailablePageState = value;
            NotifyStateChanged(nameof(JobsAvailablePageState));
        }
    }

    public MemberPortalConfigurationDto Configuration
    {
        get => configuration;
        set
        {
            configuration = value;
            NotifyStateChanged(nameof(Configuration));
        }
    }

    /// <summary>
    /// The getter and setter both dereference configuration, so they throw until Configuration is
    /// assigned. Assigning a new Configuration also changes what this returns, yet raises only the
    /// Configuration notification.
    /// </summary>
    public MemberPortalEnvironmentConfiguration EnvironmentConfiguration
    {
        get => configuration.MemberPortalEnvironmentConfiguration;
        set
        {
            configuration.MemberPortalEnvironmentConfiguration = value;
            NotifyStateChanged(nameof(EnvironmentConfiguration));
        }
    }
    /// <summary>
    /// Same precondition as EnvironmentConfiguration; changes here raise FeatureConfiguration, not
    /// Configuration.
    /// </summary>
    public MemberPortalFeatureConfiguration FeatureConfiguration
    {
        get => configuration.MemberPortalFeatureConfiguration;
        set
        {
            configuration.MemberPortalFeatureConfiguration = value;
            NotifyStateChanged(nameof(FeatureConfiguration));
        }
    }

    public string PageTitle
    {
        get => pageTitle;
        set
        {
            pageTitle = value;
            NotifyStateChanged(nameof(PageTitle));
        }
    }

    public bool ArticleMudNavGroupExpanded
    {
        get => articleMudNavGroupExpanded;
        set
        {
            articleMudNavGroupExpanded = value;
            NotifyStateChanged(nameof(ArticleMudNavGroupExpanded));
        }
    }
}
