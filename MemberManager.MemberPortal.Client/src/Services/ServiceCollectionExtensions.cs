/*
 * Registers the member portal client's services in one extension call. It adds MudBlazor with a
 * configured snackbar, scoped API clients, storage, utility and error-handling services, and a
 * singleton application state container. The shown announcement clients come as authorized and
 * anonymous pairs, each bound to a different named HTTP client in its constructor. Registrations
 * are only recorded here, and nothing is constructed until a service is first requested.
 */
using MemberManager.Blazor.Shared.JsInterop;
using MemberManager.Blazor.Shared.Services.Implementations;
using MemberManager.Blazor.Shared.Services.Interfaces;
using MemberManager.Common.Services.Implementations;
using MemberManager.Common.Services.Interfaces;
using MemberManager.MemberPortal.Client.Services.Implementations;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor.Services;

namespace MemberManager.MemberPortal.Client.Services;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddApplicationServices(this IServiceCollection services)
    {
        // Snackbars appear at the top right and identical messages are suppressed. Because
        // NewestOnTop is false, new snackbars stack below older ones.
        services.AddMudServices(config =>
        {
            config.SnackbarConfiguration.PositionClass = "mud-snackbar-location-top-right";
            config.SnackbarConfiguration.PreventDuplicates = true;
            config.SnackbarConfiguration.NewestOnTop = false;
            config.SnackbarConfiguration.ShowCloseIcon = true;
            // Durations are in milliseconds, so each snackbar stays visible for 5 seconds and has
            // half-second show and hide transitions.
            config.SnackbarConfiguration.VisibleStateDuration = 5000;
            config.SnackbarConfiguration.HideTransitionDuration = 500;
            config.SnackbarConfiguration.ShowTransitionDuration = 500;
            config.SnackbarConfiguration.SnackbarVariant = MudBlazor.Variant.Filled;
        });
        // Scoped lifetime gives each scope its own client instance. Constructors with a defaulted
        // client-name parameter fall back to that default; for example, CurrentUserClient uses
        // ServerApi.
        services.AddScoped<ICurrentUserClient, CurrentUserClient>();
        services.AddScoped<IReportsClient, ReportsClient>();
        services.AddScoped<IPaymentsClient, PaymentsClient>();
        services.AddScoped<ILocationDataClient, MemberPortalLocationDataClient>();
        services.AddScoped<IOutOfWorkRegistrationsClient, OutOfWorkRegistrationsClient>();
        services.AddScoped<IMemberUploadedPersonCourseClient, MemberUploadedPersonCourseClient>();
        services.AddScoped<IMemberPortalDocumentClientAuthorized, MemberPortalDocumentClientAuthorized>();
        services.AddScoped<IMemberPortalDocumentClientAnonymous, MemberPortalDocumentClientAnonymous>();
        services.AddScoped<IPagesClientAuthorized, PagesClientAuthorized>();
        services.AddScoped<IPagesClientAnonymous, PagesClientAnonymous>();
        services.AddScoped<IAnnouncementsClientAuthorized, AnnouncementsClientAuthorized>();
        services.AddScoped<IAnnouncementsClientAnonymous, AnnouncementsClientAnonymous>();
        services.AddScoped<IHandlebarsRenderingService, HandlebarsRenderingService>();
        services.AddScoped<IConfigurationClient, ConfigurationClient>();
        services.AddScoped<IToastService, ToastService>();
        services.AddScoped<IJobRequestsClientAnonymous, JobRequestsClientAnonymous>();
        services.AddScoped<IJobRequestsClient, JobRequestsClient>();
        services.AddScoped<IImageClient, ImageClient>();
        services.AddScoped<IRegionService, RegionService>();
        services.AddScoped<ICountryService, CountryService>();
        services.AddScoped<ILocalStorageService, LocalStorageService>();
        services.AddScoped<ISessionStorageService, SessionStorageService>();
        services.AddScoped<IStoredDocumentDownloadService, StoredDocumentClient>();
        services.AddScoped<ILookupsClient, LookupsClient>();
        services.AddScoped<IPersonClient, PersonClient>();
        services.AddScoped<IRegistrantTradesClient, RegistrantTradesClient>();
        services.AddScoped<IRegistrantClient, RegistrantClient>();
        services.AddScoped<IErrorHandler, ErrorHandlerService>();
        services.AddScoped<IWebcamUtils, WebcamUtils>();
        services.AddScoped<IFileUtils, FileUtils>();
        // A single state container instance is shared by all consumers for the application's
        // lifetime.
        services.AddSingleton<IMemberPortalApplicationStateContainer, MemberPortalApplicationStateContainer>();

        // Forwards IApplicationStateContainer to the same singleton rather than registering the
        // class a second time, which would create a separate instance with separate state. Shared
        // code and portal code therefore see the same state. The factory runs lazily, so the order
        // of these two lines does not matter.
        services.AddSingleton<IApplicationStateContainer>(provider => provider.GetRequiredService<IMemberPortalApplicationStateContainer>());

        return services;
    }
}
