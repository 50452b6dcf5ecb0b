namespace MemberManager.Common;

/// <summary>
/// Represents certain specific Azure AD related object ID GUIDs as strings
/// </summary>
public static class KnownAzureObjectIds
{
    /// <summary>
    /// Fixed object-ID strings for non-interactive actors. They are compared as text, so keep the
    /// 36-character hyphenated form.
    /// </summary>
    public const string DataConversion = "00000000-0000-0000-0000-000000000000";
    public const string SystemAccount = "00000000-0000-0000-0000-000000000001";
    public const string AnonymousAccount = "00000000-0000-0000-0000-000000000002";
}
