/*
 * Reads profile values stored as claims under the MicrosoftGraphClaimTypes names, and adds a photo
 * claim as a PNG data URI. Each getter returns the first claim of its type, or null when none
 * exists.
 */
using Newtonsoft.Json;
using System.Security.Claims;

namespace MemberManager.Common;

public static class MicrosoftGraphClaimsPrincipalExtensions
{
    public static string GetUserGraphDisplayName(this ClaimsPrincipal claimsPrincipal)
    {
        Claim nameClaim = claimsPrincipal.FindFirst(MicrosoftGraphClaimTypes.DisplayName);
        return nameClaim?.Value;
    }

    public static string GetUserGraphEmail(this ClaimsPrincipal claimsPrincipal)
    {
        Claim emailClaim = claimsPrincipal.FindFirst(MicrosoftGraphClaimTypes.Email);
        return emailClaim?.Value;
    }

    public static string GetUserGraphPhoto(this ClaimsPrincipal claimsPrincipal)
    {
        Claim photoClaim = claimsPrincipal.FindFirst(MicrosoftGraphClaimTypes.Photo);
        return photoClaim?.Value;
    }

    public static string GetUserGraphTimeZone(this ClaimsPrincipal claimsPrincipal)
    {
        Claim tzClaim = claimsPrincipal.FindFirst(MicrosoftGraphClaimTypes.TimeZone);
        return tzClaim?.Value;
    }

    public static string GetUserGraphDateTimeFormat(this ClaimsPrincipal claimsPrincipal)
    {
        // Reads only the DateFormat claim; the time format is read separately by
        // GetUserGraphTimeFormat.
        Claim tzClaim = claimsPrincipal.FindFirst(MicrosoftGraphClaimTypes.DateFormat);
        return tzClaim?.Value;
    }

    public static string GetUserGraphTimeFormat(this ClaimsPrincipal claimsPrincipal)
    {
        Claim tzClaim = claimsPrincipal.FindFirst(MicrosoftGraphClaimTypes.TimeFormat);
        return tzClaim?.Value;
    }

    public static void AddUserGraphPhoto(this ClaimsPrincipal claimsPrincipal, Stream photoStream)
    {
        // The cast throws InvalidCastException for an identity that is not a ClaimsIdentity; a
        // null identity or a null stream returns without changes.
        ClaimsIdentity loggedInIdentity = (ClaimsIdentity)claimsPrincipal.Identity;
        if (photoStream == null || loggedInIdentity == null)
        {
            return;
        }

        MemoryStream ms = new();

        // Copies from the stream's current position, so a stream already read to its end yields an
        // empty photo.
        photoStream.CopyTo(ms);
        byte[] photoBytes = ms.ToArray();

        string photoAsBase64 = $"data:image/png;base64,{Convert.ToBase64String(photoBytes)}";
        Claim photoClaim = new(MicrosoftGraphClaimTypes.Photo, photoAsBase64);

        // Each call adds another claim, and FindFirst in GetUserGraphPhoto keeps returning the
        // earliest one.
        loggedInIdentity.AddClaim(photoClaim);
    }
}
