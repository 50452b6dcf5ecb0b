/*
 * Holds ready-made MudBlazor dialog option sets, so callers pick a size by name instead of
 * building DialogOptions each time.
 */
using MudBlazor;

namespace MemberManager.Blazor.Shared.Services;

/// <summary>
/// The fields are static readonly and are created once, when the class is first used.
/// </summary>
public static class DialogOptionsFactory
{
    /// <summary>
    /// Full-width sets stretch the dialog up to the given MaxWidth, and every sized set is
    /// centered.
    /// </summary>
    public static readonly DialogOptions ExtraSmallCenter = new()
        { FullWidth = true, MaxWidth = MaxWidth.ExtraSmall, Position = DialogPosition.Center };

    public static readonly DialogOptions SmallCenter
        = new() { FullWidth = true, MaxWidth = MaxWidth.Small, Position = DialogPosition.Center };

    public static readonly DialogOptions MediumCenter
        = new() { FullWidth = true, MaxWidth = MaxWidth.Medium, Position = DialogPosition.Center };

    /// <summary>
    /// The NonFullWidth variants keep the same maximum but let the dialog size itself to its
    /// content.
    /// </summary>
    public static readonly DialogOptions MediumCenterNonFullWidth = new()
        { FullWidth = false, MaxWidth = MaxWidth.Medium, Position = DialogPosition.Center };

    public static readonly DialogOptions LargeCenter
        = new() { FullWidth = true, MaxWidth = MaxWidth.Large, Position = DialogPosition.Center };

    public static readonly DialogOptions LargeCenterNonFullWidth = new()
        { FullWidth = false, MaxWidth = MaxWidth.Large, Position = DialogPosition.Center };

    public static readonly DialogOptions ExtraLargeCenter = new()
        { FullWidth = true, MaxWidth = MaxWidth.ExtraLarge, Position = DialogPosition.Center };

    public static readonly DialogOptions ExtraLargeCenterNonFullWidth = new()
        { FullWidth = false, MaxWidth = MaxWidth.ExtraLarge, Position = DialogPosition.Center };

    public static readonly DialogOptions ExtraExtraLargeCenter = new()
        { FullWidth = true, MaxWidth = MaxWidth.ExtraExtraLarge, Position = DialogPosition.Center };

    /// <summary>
    /// Sets no MaxWidth or Position, so those keep MudBlazor's defaults.
    /// </summary>
    public static readonly DialogOptions FullScreen
        = new() { FullWidth = true, FullScreen = true };
}
