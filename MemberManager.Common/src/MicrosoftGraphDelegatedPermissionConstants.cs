/*
 * Two delegated permission scope strings, also gathered into one array holding both.
 */
namespace MemberManager.Common;

public static class MicrosoftGraphDelegatedPermissionConstants
{
    public const string UserRead = "User.Read";
    public const string UserReadBasicAll = "User.ReadBasic.All";

    public static readonly string[] AllScopes = [UserRead, UserReadBasicAll];
}
