using System.Net.Http.Headers;
using MemberManager.Stubs.ServerApi;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;

namespace MemberManager.Tests.Support;

/// <summary>
/// stubs/ServerApi hosted in-process, starting from its own fresh copy of seed.json. Use it as a class fixture.
/// </summary>
public class ServerApiFactory : WebApplicationFactory<ServerState>
{
    public const string Member = "member@example.com";

    public const string NewUser = "newuser@example.com";

    public const string Registrant = "registrant@example.com";

    public const string Disabled = "disabled@example.com";

    /// <summary>
    /// The authority of the portal's appsettings.json, under which the sign-in routes answer.
    /// </summary>
    public const string Authority = "memberportal.example/B2C_1_SignUpSignIn";

    /// <summary>
    /// The server's state: what the portal's calls have changed, and where a test sets up its case.
    /// </summary>
    public ServerState State => this.Services.GetRequiredService<ServerState>();

    public Account Account(string email) => this.State.Accounts.Single(account => account.Email == email);

    /// <summary>
    /// An access token for the account, as the sign-in stand-in issues it and the server reads it.
    /// </summary>
    public string AccessToken(string email) =>
        Tokens.Create(this.Account(email), $"https://localhost:5101/{Authority}/v2.0/", "tests", scope: "access");

    /// <summary>
    /// A client of the server that does not follow redirects, signed in as the account when one is named.
    /// </summary>
    public HttpClient CreateClient(string? email)
    {
        var client = this.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
        if (email is not null)
        {
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.AccessToken(email));
        }
        return client;
    }
}
