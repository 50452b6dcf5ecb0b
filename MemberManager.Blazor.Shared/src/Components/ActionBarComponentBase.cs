namespace MemberManager.Blazor.Shared.Components;

/// <summary>
/// A base class for components with action bars (typically implemented on the top of admin pages)
/// </summary>
public class ActionBarComponentBase : MemberManagerComponentBase
{
    /// <summary>
    /// The surface color of the application's light palette.
    /// </summary>
    protected virtual string BackgroundColor => Theme.PaletteLight.Surface.ToString();
}
