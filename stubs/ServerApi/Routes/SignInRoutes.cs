// Stand-in for Azure AD B2C, which the portal signs in with through the Msal package: the
// openid-configuration, a plain sign-in page for the seeded accounts, the token endpoint
// (authorization_code and refresh_token) and logout (which hands back the state it was given),
// under the authority https://localhost:5101/{tenant}/{policy}.

using System.Net;
using System.Text;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Primitives;

namespace MemberManager.Stubs.ServerApi.Routes;

/// <summary>
/// The endpoints MSAL reads from the openid-configuration.
/// </summary>
public static class SignInRoutes
{
    private const string Authority = "{tenant}/{policy}";

    public static void MapSignInRoutes(this IEndpointRouteBuilder app)
    {
        app.MapGet($"{Authority}/v2.0/.well-known/openid-configuration", (HttpRequest request) =>
        {
            var authority = AuthorityUrl(request);
            // Only the "none" signing algorithm is advertised in this stub, unlike Azure AD B2C,
            // whose tokens are signed with RS256.
            return Results.Json(new Dictionary<string, object>
            {
                ["issuer"] = Issuer(request),
                ["authorization_endpoint"] = $"{authority}/oauth2/v2.0/authorize",
                ["token_endpoint"] = $"{authority}/oauth2/v2.0/token",
                ["end_session_endpoint"] = $"{authority}/oauth2/v2.0/logout",
                ["jwks_uri"] = $"{authority}/discovery/v2.0/keys",
                ["response_types_supported"] = new[] { "code", "code id_token", "id_token" },
                ["response_modes_supported"] = new[] { "query", "fragment", "form_post" },
                ["scopes_supported"] = new[] { "openid", "offline_access" },
                ["subject_types_supported"] = new[] { "pairwise" },
                ["id_token_signing_alg_values_supported"] = new[] { "none" },
            });
        });

        // The key set is always empty here, while B2C publishes the public keys that its token
        // signatures are checked against.
        app.MapGet($"{Authority}/discovery/v2.0/keys", () => Results.Json(new { keys = Array.Empty<object>() }));

        app.MapGet($"{Authority}/oauth2/v2.0/authorize", (HttpRequest request, ServerState state) =>
            SignInPage(request.Query, state, null));

        app.MapPost($"{Authority}/oauth2/v2.0/authorize", async (HttpRequest request, ServerState state) =>
        {
            var form = await request.ReadFormAsync();
            var account = state.Accounts.FirstOrDefault(account =>
                string.Equals(account.Email, form["email"], StringComparison.OrdinalIgnoreCase) && account.Password == form["password"]);
            if (account is null)
            {
                return SignInPage(form, state, "The e-mail address or password is not right.");
            }
            var code = Guid.NewGuid().ToString("N");
            state.Grants[code] = new SignInGrant(account.Oid, form["nonce"], form["client_id"].ToString(), form["scope"].ToString());
            // The code always comes back in the URL fragment here, whatever response_mode the
            // request asked for, whereas B2C can also answer by query or form_post.
            return Results.Redirect($"{form["redirect_uri"]}#code={code}&state={Uri.EscapeDataString(form["state"].ToString())}");
        });

        app.MapPost($"{Authority}/oauth2/v2.0/token", async (HttpRequest request, ServerState state) =>
        {
            // No code_verifier is read in this stub, unlike B2C, which checks it against the
            // code_challenge sent with the authorize request.
            var form = await request.ReadFormAsync();
            SignInGrant? grant;
            var refreshToken = form["refresh_token"].ToString();
            if (form["grant_type"] == "refresh_token")
            {
                state.Grants.TryGetValue(refreshToken, out grant);
            }
            else
            {
                // A code is good once; its refresh token then stands for it (without the nonce).
                state.Grants.TryRemove(form["code"].ToString(), out grant);
                refreshToken = Guid.NewGuid().ToString("N");
                if (grant is not null)
                {
                    state.Grants[refreshToken] = grant with { Nonce = null };
                }
            }
            var account = state.Accounts.FirstOrDefault(account => account.Oid == grant?.Oid);
            if (grant is null || account is null)
            {
                return Results.Json(new { error = "invalid_grant", error_description = "The code or refresh token is not known." }, statusCode: 400);
            }
            var scope = StringValues.IsNullOrEmpty(form["scope"]) ? grant.Scope : form["scope"].ToString();
            return Results.Json(new
            {
                token_type = "Bearer",
                scope,
                expires_in = Tokens.LifetimeSeconds,
                access_token = Tokens.Create(account, Issuer(request), grant.ClientId, scope: scope),
                id_token = Tokens.Create(account, Issuer(request), grant.ClientId, grant.Nonce),
                refresh_token = refreshToken,
            });
        });

        app.MapGet($"{Authority}/oauth2/v2.0/logout", (string? post_logout_redirect_uri, string? state) =>
            Results.Redirect(state is null ? post_logout_redirect_uri ?? "/" : QueryHelpers.AddQueryString(post_logout_redirect_uri ?? "/", "state", state)));
    }

    private static string AuthorityUrl(HttpRequest request) =>
        $"{request.Scheme}://{request.Host}/{request.RouteValues["tenant"]}/{request.RouteValues["policy"]}";

    private static string Issuer(HttpRequest request) => $"{AuthorityUrl(request)}/v2.0/";

    /// <summary>
    /// The sign-in page: pick a seeded account or type its e-mail address, and its password. The
    /// authorize request's parameters ride along as hidden fields.
    /// </summary>
    private static IResult SignInPage(IEnumerable<KeyValuePair<string, StringValues>> parameters, ServerState state, string? error)
    {
        var html = new StringBuilder("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>Sign in</title></head>")
            .Append("<body style=\"font-family: sans-serif; max-width: 30em; margin: 3em auto;\"><h1>Sign in</h1>");
        if (error is not null)
        {
            html.Append($"<p style=\"color: #b00020;\">{WebUtility.HtmlEncode(error)}</p>");
        }
        html.Append("<form method=\"post\">");
        foreach (var (name, value) in parameters.Where(parameter => parameter.Key is not ("email" or "password")))
        {
            html.Append($"<input type=\"hidden\" name=\"{WebUtility.HtmlEncode(name)}\" value=\"{WebUtility.HtmlEncode(value.ToString())}\">");
        }
        html.Append("<p>Accounts: ");
        foreach (var account in state.Accounts)
        {
            html.Append($"<button type=\"button\" onclick=\"document.getElementById('email').value=this.textContent\">{WebUtility.HtmlEncode(account.Email)}</button> ");
        }
        html.Append("</p><p><label>E-mail address<br><input id=\"email\" name=\"email\" type=\"email\" size=\"40\"></label></p>")
            .Append("<p><label>Password<br><input id=\"password\" name=\"password\" type=\"password\" size=\"40\"></label></p>")
            .Append("<p><button id=\"sign-in\" type=\"submit\">Sign in</button></p></form></body></html>");
        return Results.Content(html.ToString(), "text/html");
    }
}
