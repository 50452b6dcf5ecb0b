/*
 * Restricts access to the given roles and always adds Global.Admin, so ("A", "B") becomes
 * "A,B,Global.Admin". Passing no roles leaves Roles unset.
 */
using Microsoft.AspNetCore.Authorization;

namespace MemberManager.Common.Annotations;

public class PartnerPortalAuthorizeAttribute : AuthorizeAttribute
{
    public PartnerPortalAuthorizeAttribute(params string[] roles)
    {
        if (roles == null || !roles.Any())
        {
            return;
        }

        List<string> rolesList = roles.ToList();

        if (!rolesList.Contains("Global.Admin"))
        {
            rolesList.Add("Global.Admin");
        }

        Roles = string.Join(",", rolesList.ToList());
    }
}
