using System.Net.Http.Headers;
using System.Security.Claims;
using BlazorApplicationInsights;
using Bunit;
using MemberManager.Blazor.Shared.Models;
using MemberManager.Common.Configuration;
using MemberManager.MemberPortal.Client;
using MemberManager.MemberPortal.Client.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;

namespace MemberManager.Tests.Support;

/// <summary>
/// A bunit context with the portal's own services (AddApplicationServices), its "ServerApi" and "ServerApiAnonymous"
/// clients calling the in-process stubs/ServerApi, and the account signed in (none for an anonymous visitor).
/// </summary>
public class PortalContext : BunitContext
{
    public PortalContext(ServerApiFactory server, string? email)
    {
        // The pages load through the in-process server: a slow or busy machine needs more than bunit's one second.
        DefaultWaitTimeout = TimeSpan.FromSeconds(10);
        this.JSInterop.Mode = JSRuntimeMode.Loose;
        this.Services.AddApplicationServices();
        this.Services.AddSingleton(new UnhandledErrorDisplayOptions());
        this.Services.AddSingleton(new SecurityTokenOptions());
        this.Services.AddSingleton(new EnvironmentInformationSettings());
        this.Services.AddBlazorApplicationInsights();

        this.Services.AddHttpClient(MemberManagerClientConstants.HttpClientNames.ServerApiAnonymous, client => client.BaseAddress = server.Server.BaseAddress)
            .ConfigurePrimaryHttpMessageHandler(() => server.Server.CreateHandler());
        var signedIn = this.Services.AddHttpClient(MemberManagerClientConstants.HttpClientNames.ServerApi, client => client.BaseAddress = server.Server.BaseAddress)
            .ConfigurePrimaryHttpMessageHandler(() => server.Server.CreateHandler());

        var authorization = this.AddAuthorization();
        if (email is null)
        {
            return;
        }
        var account = server.Account(email);
        var accessToken = server.AccessToken(email);
        signedIn.AddHttpMessageHandler(() => new BearerTokenHandler(accessToken));
        authorization.SetAuthorized(account.Name);
        authorization.SetClaims(
            new Claim("oid", account.Oid.ToString()),
            new Claim("name", account.Name),
            new Claim("emails", JsonConvert.SerializeObject(new[] { account.Email })));
    }

    /// <summary>
    /// Opens the portal at the URL (relative to its base address) as the browser does: the portal's App, with its
    /// providers, MainLayout and router.
    /// </summary>
    public IRenderedComponent<App> RenderPage(string relativeUrl)
    {
        this.Services.GetRequiredService<NavigationManager>().NavigateTo(relativeUrl);
        return this.Render<App>();
    }

    /// <summary>
    /// Where the portal has navigated to, relative to its base address ("" for the home page).
    /// </summary>
    public string CurrentPath
    {
        get
        {
            var navigation = this.Services.GetRequiredService<NavigationManager>();
            return navigation.ToBaseRelativePath(navigation.Uri);
        }
    }

    /// <summary>
    /// Adds the access token to each request, as the portal's authorization message handler does.
    /// </summary>
    private sealed class BearerTokenHandler(string accessToken) : DelegatingHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
            return base.SendAsync(request, cancellationToken);
        }
    }
}
