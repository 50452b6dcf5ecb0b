/*
 * Rejects a value unless it is a non-empty Guid. Null, Guid.Empty and values of any other type all
 * fail, so this works as a required check.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Common.Annotations;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
public class GuidRequiredAttribute : ValidationAttribute
{
    public GuidRequiredAttribute() 
        : base("The {0} field must not be an empty GUID")
    {
    }

    public override bool IsValid(object? value)
    {
        if (value is null)
        {
            return false;
        }
        if (value is Guid guid)
        {
            return guid != Guid.Empty;
        }
        return false;
    }
}
