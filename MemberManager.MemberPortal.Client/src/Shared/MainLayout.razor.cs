using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using MemberManager.Blazor.Shared.Exceptions;
using MemberManager.Common.Configuration;
using MemberManager.Data.DataContracts.Person;
using MemberManager.Data.DataContracts.Web;
using MemberManager.MemberPortal.Client.Extensions;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Shared;

public partial class MainLayout : LayoutComponentBase, IDisposable
{
    [CascadingParameter] public MudTheme Theme { get; set; } = default!;

    [Inject] public AuthenticationStateProvider AuthenticationStateProvider { get; set; } = default!;

    [Inject] private ILogger<MainLayout> Logger { get; set; } = default!;
    [Inject] private IMemberPortalApplicationStateContainer AppState { get; set; } = default!;
    [Inject] private IRegistrantClient RegistrantClient { get; set; } = default!;
    [Inject] private IPersonClient PersonClient { get; set; } = default!;
    [Inject] private ILookupsClient LookupsClient { get; set; } = default!;
    [Inject] private IConfigurationClient ConfigurationClient { get; set; } = default!;
    [Inject] public NavigationManager NavigationManager { get; set; } = default!;

    private ErrorBoundary? mainLayoutErrorBoundary;

    private List<BreadcrumbItem> breadCrumbs = [];

    private bool isUserAuthenticated;
    private bool isLoadingRegistrant = false;
    private bool isLoadingPerson = false;

    private bool isInitializing;

    internal const string RegistrantCascadingParameterName = "MainLayout-CascadedRegistrant";
    internal const string RegistrantIsLoadingCascadingParameterName = "MainLayout-RegistrantIsLoading";
    internal const string PersonCascadingParameterName = "MainLayout-CascadedPerson";
    internal const string PersonIsLoadingCascadingParameterName = "MainLayout-PersonIsLoading";

    #region Parameters and Properties

    private bool drawerOpen = true;

    #endregion

    #region Lifecyle Methods

    protected override async Task OnInitializedAsync()
    {
        // While this is true, app state change notifications are ignored and the spinner hides the
        // page body.
        this.isInitializing = true;

        // Set breadcrumbs
        breadCrumbs = AppState.Breadcrumbs.ToList();

        // Get configuration
        AppState.Configuration = await ConfigurationClient.GetConfigurationAsync();
        
        // Check if user is authenticated
        var authenticationState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
        await HandleAuthenticationStateAsync(authenticationState);
        
        // Preload lookups
        await LookupsClient.PreCacheImportantLookupsAsync();
        
        // Handlers are registered only after loading, so changes made during start-up do not
        // trigger redirects.
        this.isInitializing = false;
        
        // Register for breadcrumb updates
        AppState.OnChange += AppState_OnChange;
        
        // Register for authentication state changes
        AuthenticationStateProvider.AuthenticationStateChanged += AuthenticationStateProvider_AuthenticationStateChanged;
    }

    /// <summary>
    /// This method exposes OnInitializedAsync to app.razor so that the
    /// restricted access to view MainLayout and its subordinate components
    /// can be initialized before the NotAuthorized and Authorized templates
    /// are rendered, making more information available to those components.
    /// </summary>
    internal async Task CallOnInitializedAsync() => await OnInitializedAsync();

    private async Task HandleAuthenticationStateAsync(AuthenticationState authenticationState)
    {
        // The account-disabled page is left alone so that loading state there cannot redirect
        // again or refetch the registration.
        if (NavigationManager.Uri.EndsWith("account-disabled"))
            return;
        
        bool authenticated = authenticationState.User.Identity?.IsAuthenticated ?? false;
        
        // Runs only when the signed-in status flips, so a repeated auth event with the same status
        // does not refetch the records; the first call flips from the default false only for a
        // signed-in user.
        if (authenticated == isUserAuthenticated)
            return;
        else
        {
            isUserAuthenticated = authenticated;
            if (!isUserAuthenticated)
                return;
            else
            {
                // An existing registration in app state is kept, so records load at most once per
                // session state.
                if (AppState.Registration == null)
                {
                    try
                    {
                        isLoadingRegistrant = true;
                        
                        // Check if user is a member and fetch registrant record
                        var registrant = await RegistrantClient.GetRegistrantRecordAsync();
                        AppState.Registration = registrant;
                        
                        // If found and user is approved, fetch person record
                        if (registrant is { IsApproved:true } && AppState.Person == null)
                        {
                            isLoadingPerson = true;
                            var person = await PersonClient.GetLoggedInPersonAsync();
                            AppState.Person = person;
                            isLoadingPerson = false;
                        }
                    }
                    catch (ServerApiException ex)
                    {
                        // If user is unauthorized, redirect to the account-disabled page
                        if (ex.ErrorResponse?.Status == HttpStatusCode.Unauthorized)
                            NavigationManager.NavigateTo("account-disabled");
                        else
                            throw;
                    }
                    finally
                    {
                        // Runs on success, on the unauthorized redirect and on a rethrow, so the
                        // spinner is cleared and re-rendered each time.
                        isLoadingRegistrant = isLoadingPerson = false;
                        this.StateHasChanged();
                    }
                }
            }
        }
        
        // Now check for disabled account, after everything is loaded
        if (isUserAuthenticated)
            RedirectIfAccountDisabled();

    }

    /// <summary>
    /// Async void because the event expects a void handler. Nothing awaits it, so exceptions thrown
    /// here are dispatched to an enclosing error boundary, or else to the renderer.
    /// </summary>
    private async void AuthenticationStateProvider_AuthenticationStateChanged(Task<AuthenticationState> task)
    {
        try
        {
            var authenticationState = await task;
            await HandleAuthenticationStateAsync(authenticationState);
        }
        catch (Exception exception)
        {
            await DispatchExceptionAsync(exception);
        }
    }

    #endregion

    #region State Change Handling

    private void AppState_OnChange(string propertyName)
    {
        // Start-up assignments to app state must not cause navigation before the first load
        // finishes.
        if (isInitializing)
            return;
        
        switch (propertyName)
        {
            case nameof(AppState.Registration):
                if (!isUserAuthenticated)
                    return;
                // A signed-in user without a registration is sent to complete their profile.
                if (AppState.Registration == null)
                {
                    // Guard stops a navigation loop when the member is already on the profile
                    // page.
                    if (NavigationManager.Uri.EndsWith("registration/my-profile"))
                        return;
                    NavigationManager.NavigateTo("registration/my-profile");
                    return;
                }
                
                // If the newly set registration has IsAccountDisabled == true, redirect to the account-disabled page
                RedirectIfAccountDisabled();
                break;
            
            case nameof(AppState.Breadcrumbs):
                this.breadCrumbs = AppState.Breadcrumbs.ToList();
                break;
        }
        
        this.StateHasChanged();
    }

    #endregion

    #region UI Event Handling

    void DrawerToggle() => drawerOpen = !drawerOpen;
    
    private void RecoverFromError(Exception exception)
    {
        Logger.LogError(exception, "An unhandled exception was thrown in Member Portal Client");

        AppState.NotifyExceptionThrown(exception);

        // Recover clears the error so the boundary renders its child content again after the error
        // is logged and reported.
        mainLayoutErrorBoundary?.Recover();
    }
    
    private void RedirectIfAccountDisabled()
    {
        // A null registration or a null flag counts as not disabled.
        if (AppState.Registration?.IsAccountDisabled != true)
            return;
        if (!NavigationManager.Uri.EndsWith("account-disabled"))
            NavigationManager.NavigateTo("account-disabled");
    }
   
    #endregion

   # region IDisposable Implementation
   public void Dispose()
   {
       // Handlers are removed so the long-lived app state and auth provider keep no reference to
       // this layout.
       GC.SuppressFinalize(this);
       AppState.OnChange -= AppState_OnChange;
       AuthenticationStateProvider.AuthenticationStateChanged -= AuthenticationStateProvider_AuthenticationStateChanged;
   }
   
   #endregion
}
