/*
 * Authorizes callers holding any listed role, and appends the global admin roles to every
 * non-empty list.
 */
using Microsoft.AspNetCore.Authorization;

namespace MemberManager.Common.Annotations;

public class AdminPortalAuthorizeAttribute : AuthorizeAttribute
{
    public AdminPortalAuthorizeAttribute(params string[] roles)
    {
        // With no roles, Roles stays unset, so only authentication is required.
        if (roles == null || !roles.Any())
        {
            return;
        }

        List<string> appliedRoles = [.. roles];

        // Example: ("A") becomes "A,Global.SystemAdmin,Global.RalviriaAdmin"; a list already
        // holding the role added below gets no Global.SystemAdmin.
        if (!appliedRoles.Contains("Global.RalviriaAdmin") && !appliedRoles.Contains("Global.SystemAdmin"))
        {
            appliedRoles.Add("Global.SystemAdmin");
        }

        if (!appliedRoles.Contains("Global.RalviriaAdmin"))
        {
            appliedRoles.Add("Global.RalviriaAdmin");
        }

        Roles = string.Join(",", appliedRoles);
    }
}
