using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace MemberManager.MemberPortal.Client.Shared.Components
{
    /// <summary>
    /// A password field: the typed text is masked and each change is handed to ValueChanged.
    /// </summary>
    public partial class PasswordEditor : ComponentBase
    {
        [Parameter] public string? Label { get; set; }
        [Parameter] public string? Caption { get; set; }
        [Parameter] public bool Disabled { get; set; }
        [Parameter] public string? Value { get; set; }
        [Parameter] public EventCallback<string> ValueChanged { get; set; }
        [Parameter] public Expression<Func<string>>? For { get; set; }
    }
}
