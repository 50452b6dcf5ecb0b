// Stand-in for Azure AD B2C's tokens: unsigned JWTs (alg "none"; MSAL does not check signatures)
// carrying the claims the portal and this server read.

using System.Buffers.Text;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MemberManager.Stubs.ServerApi;

/// <summary>
/// Builds and reads the sign-in stand-in's tokens.
/// </summary>
public static class Tokens
{
    public const int LifetimeSeconds = 3600;

    /// <summary>
    /// A token for the account: the id_token's claims (iss, sub, aud, exp, iat, nbf, nonce, oid,
    /// name, emails), and for an access token the scopes as <c>scp</c>.
    /// </summary>
    public static string Create(Account account, string issuer, string audience, string? nonce = null, string? scope = null)
    {
        var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        var claims = new Dictionary<string, object?>
        {
            ["iss"] = issuer,
            ["sub"] = account.Oid,
            ["aud"] = audience,
            ["exp"] = now + LifetimeSeconds,
            ["iat"] = now,
            ["nbf"] = now,
            ["oid"] = account.Oid,
            ["name"] = account.Name,
            ["emails"] = new[] { account.Email },
        };
        if (nonce is not null)
        {
            claims["nonce"] = nonce;
        }
        if (scope is not null)
        {
            claims["scp"] = scope;
        }
        return $"{Encode(new { alg = "none", typ = "JWT" })}.{Encode(claims)}.";
    }

    /// <summary>
    /// The payload of a token as JSON, or null when it is not one of these tokens.
    /// </summary>
    public static JObject? ReadPayload(string token)
    {
        var parts = token.Split('.');
        if (parts.Length != 3)
        {
            return null;
        }
        try
        {
            return JObject.Parse(Encoding.UTF8.GetString(Base64Url.DecodeFromChars(parts[1])));
        }
        catch (Exception exception) when (exception is FormatException or JsonException)
        {
            return null;
        }
    }

    /// <summary>
    /// One claim of a token as text, or null.
    /// </summary>
    public static string? ReadClaim(string token, string claim) => ReadPayload(token)?[claim]?.ToString();

    private static string Encode(object value) => Base64Url.EncodeToString(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)));
}
