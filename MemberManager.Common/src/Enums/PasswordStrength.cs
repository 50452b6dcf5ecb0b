using System.ComponentModel;

namespace MemberManager.Common.Enums;

/// <summary>
/// The numeric values rise with strength, so values can be compared to enforce a minimum. The
/// Description text is the display label.
/// </summary>
public enum PasswordStrength
{
    /// <summary>
    /// Empty
    /// </summary>
    [Description("Non-existent")]
    NonExistent = 0,

    /// <summary>
    /// Equal or less than 5 characters, Minimum password required strength.
    /// NOTE: this was set to 8 but had to lower it for prod. Agency staff cannot use the improved formatting as they are concerned people would not be able to remember their passwords
    /// </summary>
    [Description("Very Weak")]
    VeryWeak = 1,
    
    /// <summary>
    /// Equal or less than 7 characters
    /// </summary>
    [Description("Weak")]
    Weak = 2,
 
    /// <summary>
    /// Equal or greater than 8 characters
    /// </summary>
    [Description("Strong")]
    Strong = 3,
 
    /// <summary>
    /// Equal or greater than 10 characters
    /// </summary>
    [Description("Very Strong")]
    VeryStrong = 4
}
