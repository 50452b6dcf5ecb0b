using System.ComponentModel;
using System.Reflection;

namespace MemberManager.Common.Extensions;

/// <summary>
/// Provides extension methods for the <see cref="Enum" /> .
/// </summary>
public static class EnumExtensions
{
    /// <summary>
    /// Gets the description value of the enum member (if any), else the display name, or heck the name itself if all else fails.
    /// </summary>
    public static string? GetDescriptionOrDisplayName(this Enum value)
    {
        var type = value.GetType();
        var name = Enum.GetName(type, value);

        // Enum.GetName returns null for values that match no named member, such as combined flags
        // or a cast int.
        if (name is null)
        {
            return null;
        }

        var field = type.GetField(name);

        if (field == null)
        {
            return null;
        }

        // A Description attribute takes precedence over DisplayName; the raw member name is the
        // last fallback.
        if (Attribute.GetCustomAttribute(field,
                typeof(DescriptionAttribute)) is DescriptionAttribute descriptionAttribute)
        {
            return descriptionAttribute.Description;
        }

        if (Attribute.GetCustomAttribute(field,
                typeof(DisplayNameAttribute)) is DisplayNameAttribute displayNameAttribute)
        {
            return displayNameAttribute.DisplayName;
        }

        return name;
    }
}
