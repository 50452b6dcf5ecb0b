/*
 * Extends the shared application state contract with portal data: registrant, person, member info,
 * jobs page state, three configuration objects, the page title and an articles nav group flag.
 */
using MemberManager.MemberPortal.Client.Models.JobRequests;
using MemberManager.Blazor.Shared.Services.Interfaces;
using MemberManager.Common.Configuration;
using MemberManager.Data.DataContracts.Person;
using MemberManager.Data.DataContracts.Web;

namespace MemberManager.MemberPortal.Client.Services.Interfaces;

public interface IMemberPortalApplicationStateContainer : IApplicationStateContainer
{
    RegistrantDto Registration { get; set; }
    
    PersonDto Person { get; set; }

    PersonMemberInfoDto PersonMemberInfo { get; set; }

    JobsAvailablePageStateModel JobsAvailablePageState { get; set; }

    MemberPortalConfigurationDto Configuration { get; set; }
    MemberPortalEnvironmentConfiguration EnvironmentConfiguration { get; set; }
    MemberPortalFeatureConfiguration FeatureConfiguration { get; set; }

    /// <summary>
    /// The announcements page writes this value and then reads it back for its breadcrumb.
    /// </summary>
    string PageTitle { get; set; }

    bool ArticleMudNavGroupExpanded { get; set; }
}
