using System.Collections.Generic;

namespace MemberManager.Blazor.Shared.Models;

/// <summary>
/// Provides additional options that are used when requesting a new security token (such as the access token) from the server's external authentication service
/// </summary>
public class SecurityTokenOptions
{
    /// <summary>
    /// Defaults to "redirect"; the scope and URL lists start empty rather than null, so callers can
    /// append to them.
    /// </summary>
    public string LoginScreenMode { get; set; } = "redirect";
    public List<string> AccessTokenScopes { get; set; } = new();
    public List<string> AdditionalAuthorizedUrls { get; set; } = new();
}
