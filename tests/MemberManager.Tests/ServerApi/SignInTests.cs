/*
 * Tests the server's OAuth2 sign-in routes by posting forms to the authorize and token endpoints
 * and calling logout, and checks that a password changed through the portal's own client is the
 * one the next sign-in accepts. AuthorizeAsync posts credentials and pulls the code out of the
 * redirect's fragment. TokenAsync swaps that code, or a refresh token, for a parsed JSON body.
 * Every test in the class shares one ServerApiFactory fixture, so server state such as spent codes
 * or changed passwords lasts across the class's tests.
 */
using System.Net;
using MemberManager.Blazor.Shared.Exceptions;
using MemberManager.Data.DataContracts;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.Stubs.ServerApi;
using MemberManager.Tests.Support;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;

namespace MemberManager.Tests.ServerApi;

/// <summary>
/// The sign-in stand-in as MSAL drives it: the authorize page, then the token endpoint, and logout; and the password change.
/// </summary>
public class SignInTests(ServerApiFactory server) : IClassFixture<ServerApiFactory>
{
    /// <summary>
    /// The authority has no scheme, so these URLs resolve as paths under the test client's base
    /// address and reach the in-process server.
    /// </summary>
    private const string SignInUrl = $"{ServerApiFactory.Authority}/oauth2/v2.0/authorize";

    private const string TokenUrl = $"{ServerApiFactory.Authority}/oauth2/v2.0/token";

    /// <summary>
    /// Signs in on the authorize page; the redirect's fragment carries the code, or null when the page shows again.
    /// </summary>
    private async Task<string?> AuthorizeAsync(HttpClient client, string email, string password, string nonce = "nonce-1")
    {
        // The form carries the login page's fields as well as the credentials; response_mode
        // "fragment" puts the code after '#' in the redirect.
        var response = await client.PostAsync(SignInUrl, new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["client_id"] = "portal", ["redirect_uri"] = "http://localhost:5000/authentication/login-callback", ["scope"] = "openid offline_access",
            ["state"] = "state-1", ["nonce"] = nonce, ["response_mode"] = "fragment", ["email"] = email, ["password"] = password,
        }));
        // The fixture's clients do not follow redirects, so a successful sign-in shows up here as
        // a 302; any other status, such as the page showing again after a wrong password, gives
        // null.
        if (response.StatusCode != HttpStatusCode.Redirect)
        {
            return null;
        }
        var location = response.Headers.Location!.ToString();
        Assert.StartsWith("http://localhost:5000/authentication/login-callback#code=", location);
        Assert.EndsWith("&state=state-1", location);
        // For "...login-callback#code=abc&state=state-1", splitting on "code=" leaves
        // "abc&state=state-1" and splitting on '&' leaves "abc".
        return location.Split("code=")[1].Split('&')[0];
    }

    private static async Task<(HttpStatusCode Status, JObject Body)> TokenAsync(HttpClient client, string grantType, string codeOrRefreshToken)
    {
        // The grant type picks the field name: "refresh_token" sends the value as refresh_token,
        // and any other grant sends it as code.
        var response = await client.PostAsync(TokenUrl, new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["grant_type"] = grantType, [grantType == "refresh_token" ? "refresh_token" : "code"] = codeOrRefreshToken,
            ["client_id"] = "portal", ["code_verifier"] = "verifier", ["scope"] = "openid offline_access",
        }));
        // The body is parsed whatever the status, so error answers must also be JSON; a non-JSON
        // body makes Parse throw.
        return (response.StatusCode, JObject.Parse(await response.Content.ReadAsStringAsync()));
    }

    [Fact]
    public async Task TheIdTokenCarriesTheAuthorizeRequestsNonceAndTheAccountsOidAndEmails()
    {
        // No email means no bearer header, which shows the sign-in routes answer a caller that is
        // not signed in.
        var client = server.CreateClient(email: null);
        var code = await AuthorizeAsync(client, ServerApiFactory.Member, "Passw0rd!", nonce: "nonce-42");

        var (status, body) = await TokenAsync(client, "authorization_code", code!);

        Assert.Equal(HttpStatusCode.OK, status);
        Assert.Equal("Bearer", (string?)body["token_type"]);
        var idToken = Tokens.ReadPayload((string)body["id_token"]!)!;
        Assert.Equal("nonce-42", (string?)idToken["nonce"]);
        Assert.Equal("portal", (string?)idToken["aud"]);
        Assert.Equal(server.Account(ServerApiFactory.Member).Oid.ToString(), (string?)idToken["oid"]);
        Assert.Equal(new[] { ServerApiFactory.Member }, idToken["emails"]!.ToObject<string[]>());
        // The access token must carry the same oid as the id token, so both tokens name one
        // account.
        Assert.Equal((string?)idToken["oid"], Tokens.ReadClaim((string)body["access_token"]!, "oid"));
    }

    [Fact]
    public async Task ACodeIsGoodOnceAndItsRefreshTokenGivesNewTokensForTheSameAccount()
    {
        var client = server.CreateClient(email: null);
        var code = await AuthorizeAsync(client, ServerApiFactory.Registrant, "Passw0rd!");
        // Only the refresh token matters from the first exchange; its status is not checked here.
        var (_, first) = await TokenAsync(client, "authorization_code", code!);

        // A second exchange of the same code must fail with invalid_grant, even after the refresh
        // token has been issued.
        var (againStatus, again) = await TokenAsync(client, "authorization_code", code!);
        var (refreshStatus, refreshed) = await TokenAsync(client, "refresh_token", (string)first["refresh_token"]!);

        Assert.Equal(HttpStatusCode.BadRequest, againStatus);
        Assert.Equal("invalid_grant", (string?)again["error"]);
        Assert.Equal(HttpStatusCode.OK, refreshStatus);
        Assert.Equal(server.Account(ServerApiFactory.Registrant).Oid.ToString(), Tokens.ReadClaim((string)refreshed["id_token"]!, "oid"));
    }

    [Fact]
    public async Task LogoutRedirectsToThePostLogoutRedirectUriWithTheStateItWasGiven()
    {
        var client = server.CreateClient(email: null);

        // The callback URI contains ':' and '/', so it is escaped to travel as a single query
        // value.
        var response = await client.GetAsync($"{ServerApiFactory.Authority}/oauth2/v2.0/logout?post_logout_redirect_uri={Uri.EscapeDataString("http://localhost:5000/authentication/logout-callback")}&state=abc123");

        Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
        Assert.Equal("http://localhost:5000/authentication/logout-callback?state=abc123", response.Headers.Location!.ToString());
    }

    [Fact]
    public async Task AChangedPasswordIsTheOneTheNextSignInTakes()
    {
        var client = server.CreateClient(email: null);
        await using var portal = new PortalContext(server, ServerApiFactory.NewUser);
        var changePassword = new ChangePasswordModel { NewPassword = "An0ther-secret", ConfirmPassword = "An0ther-secret" };

        // The change goes through the portal's own client service with the new user's bearer
        // token, so the test covers the portal's route as well as the server's.
        await portal.Services.GetRequiredService<ICurrentUserClient>().UpdateCurrentUserPasswordAsync(changePassword);

        // The old password must now be refused, which AuthorizeAsync reports as null.
        Assert.Null(await AuthorizeAsync(client, ServerApiFactory.NewUser, "Passw0rd!"));
        Assert.NotNull(await AuthorizeAsync(client, ServerApiFactory.NewUser, "An0ther-secret"));
    }

    [Fact]
    public async Task TheSignedInRoutesAnswer401WithAServerErrorResponseWithoutAToken()
    {
        await using var portal = new PortalContext(server, email: null);

        // The method group is passed as the Func<Task> that ThrowsAsync awaits; with no signed-in
        // account, PortalContext adds no bearer handler.
        var exception = await Assert.ThrowsAsync<ServerApiException>(portal.Services.GetRequiredService<IRegistrantClient>().GetRegistrantRecordAsync);

        Assert.Equal(HttpStatusCode.Unauthorized, exception.ErrorResponse!.Status);
    }
}
