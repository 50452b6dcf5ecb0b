using System.Security.Claims;
using System.Security.Principal;
using Newtonsoft.Json;

namespace MemberManager.Common.Extensions;

/// <summary>
/// Provides extension methods for <see cref="ClaimsPrincipal" /> and its related types.
/// </summary>
public static class ClaimsPrincipalExtensions
{
    /// <summary>
    /// Gets the Azure Directory Object Id for the specified principal.
    /// </summary>
    /// <param name="principal">The claims principal.</param>
    public static string? GetAzureDirectoryObjectId(this ClaimsPrincipal principal)
    {
        // The long claim URI is checked first, then the short "oid" name, so tokens mapped either
        // way resolve.
        var objectIdClaim = principal.FindFirst(claim => claim.Type == "http://schemas.microsoft.com/identity/claims/objectidentifier");

        objectIdClaim ??= principal.FindFirst(claim => claim.Type == "oid");

        return objectIdClaim?.Value;
    }

    /// <summary>
    /// Gets the Azure tenant ID for the specified principal.
    /// </summary>
    /// <param name="principal">The claims principal.</param>
    public static string? GetAzureTenantId(this ClaimsPrincipal principal)
    {
        // Same order as the object id: the long URI first, then the short "tid" claim.
        var tenantIdClaim = principal.FindFirst(claim => claim.Type == "http://schemas.microsoft.com/identity/claims/tenantid");

        tenantIdClaim ??= principal.FindFirst(claim => claim.Type == "tid");

        return tenantIdClaim?.Value;
    }

    /// <summary>
    /// Gets the Azure B2C email address for the specified principal.
    /// </summary>
    /// <param name="principal">The claims principal.</param>
    public static string? GetB2CEmailAddress(this ClaimsPrincipal principal)
    {
        // The "emails" claim holds a JSON array of strings, so it is parsed rather than returned
        // directly.
        var emailsClaim = principal.FindFirst(claim => claim.Type == "emails")?.Value;

        if (string.IsNullOrWhiteSpace(emailsClaim))
        {
            return null;
        }

        // Only the first address is returned; an empty array yields null, and malformed JSON makes
        // DeserializeObject throw.
        var emailAddresses = JsonConvert.DeserializeObject<List<string>>(emailsClaim);
        return emailAddresses?.FirstOrDefault();
    }

    /// <summary>
    /// Gets the NTLOGON username for the specified principal.
    /// </summary>
    /// <param name="principal">The claims principal.</param>
    public static string? GetDomainUsername(this ClaimsPrincipal principal)
    {
        var identity = principal?.Identity;

        // An unauthenticated identity yields null even when a name claim is present.
        if (identity is not null && identity.IsAuthenticated)
        {
            return principal?.FindFirst(c => c.Type == "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name")?.Value;
        }

        return null;
    }

    /// <summary>
    /// A null principal returns null instead of throwing.
    /// </summary>
    public static string? GetPreferredUsername(this ClaimsPrincipal principal)
    {
        if (principal is null)
        {
            return null;
        }

        return principal.FindFirst(claim => claim.Type == "preferred_username")?.Value;
    }

    /// <summary>
    /// Gets the URL to the profile thumbnail.
    /// </summary>
    /// <param name="principal">The claims principal.</param>
    public static string? GetProfileThumbnailUrl(this ClaimsPrincipal principal)
    {
        if (principal is null)
        {
            return null;
        }

        return principal.FindFirst(claim => claim.Type == "profile_thumbnail")?.Value;
    }
}
