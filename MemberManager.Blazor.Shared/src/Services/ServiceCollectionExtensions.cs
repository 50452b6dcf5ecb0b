/*
 * Registers the MudBlazor services and the app's shared services in one call and returns the
 * collection for chaining. A caller-supplied Mud configuration action replaces the built-in
 * snackbar settings below entirely; it is not merged with them. Tooltip defaults are written to
 * the static MudGlobal, so they take effect in both branches and apply process-wide.
 */
using MemberManager.Blazor.Shared.JsInterop;
using MemberManager.Blazor.Shared.Services.Implementations;
using MemberManager.Blazor.Shared.Services.Interfaces;
using MemberManager.Common.Services.Implementations;
using MemberManager.Common.Services.Interfaces;
using MudBlazor;
using MudBlazor.Services;

using System;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace MemberManager.Blazor.Shared.Services
{
    /// <summary>
    /// Has helper functions for DI
    /// </summary>
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// For registering key Blazor library Services/components used to provide key functionality
        /// accessed across app
        /// </summary>
        /// <param name="services"></param>
        /// <param name="mudServiceConfigurationAction">Action for configuring Mud</param>
        /// <returns>
        /// <see cref="IServiceCollection"/> for chaining
        /// </returns>
        public static IServiceCollection RegisterCoreServices(this IServiceCollection services,
            Action<MudServicesConfiguration> mudServiceConfigurationAction = null)
        {
            // The defaults show snackbars at the bottom right, with duplicates suppressed and
            // older ones on top. Each snackbar stays visible for 5000 ms (5 s), and its show and
            // hide transitions take 500 ms each.
            if(mudServiceConfigurationAction == null) {
                services.AddMudServices(mudConfig =>
                {
                    mudConfig.SnackbarConfiguration.PositionClass = Defaults.Classes.Position.BottomRight;
                    mudConfig.SnackbarConfiguration.PreventDuplicates = true;
                    mudConfig.SnackbarConfiguration.NewestOnTop = false;
                    mudConfig.SnackbarConfiguration.ShowCloseIcon = true;
                    mudConfig.SnackbarConfiguration.VisibleStateDuration = 5000;
                    mudConfig.SnackbarConfiguration.HideTransitionDuration = 500;
                    mudConfig.SnackbarConfiguration.ShowTransitionDuration = 500;
                    mudConfig.SnackbarConfiguration.SnackbarVariant = Variant.Filled;
                });
            }
            else {
                services.AddMudServices(mudServiceConfigurationAction);
            }
            // This sets a 0.5 s delay before a tooltip opens and keeps it shown for 3 s. Calling
            // this method again overwrites these values with the same ones.
            MudGlobal.TooltipDefaults.Delay = TimeSpan.FromMilliseconds(500);
            MudGlobal.TooltipDefaults.Duration = TimeSpan.FromSeconds(3);
            // TryAdd registers a service only when its type has no registration yet. Registrations
            // made before this call therefore win, and repeated calls add nothing. The storage
            // services live for the whole app, while the scoped services are created once per
            // scope.
            services.TryAddSingleton<ISessionStorageService, SessionStorageService>();
            services.TryAddSingleton<ILocalStorageService, LocalStorageService>();
            services.TryAddScoped<IFileUtils, FileUtils>();
            services.TryAddScoped<ICountryService, CountryService>();
            services.TryAddScoped<IRegionService, RegionService>();
            services.TryAddScoped<IToastService, ToastService>();
            services.TryAddScoped<IErrorHandler, ErrorHandlerService>();
            // The signature pad helper is transient, so every resolution creates a new instance.
            services.TryAddTransient<ICanvasSignaturePadUtils, CanvasSignaturePadUtils>();
            return services;
        }
    }
}
