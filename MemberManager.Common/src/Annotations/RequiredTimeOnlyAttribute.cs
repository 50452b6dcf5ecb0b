/*
 * Treats any non-null value as present, so an empty string passes, unlike the base check.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Common.Annotations;

public class RequiredTimeOnlyAttribute : RequiredAttribute
{
    public override bool IsValid(object? value)
    {
        if (value is null)
        {
            return false;
        }

        return true;
    }
}
