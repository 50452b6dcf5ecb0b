/*
 * Renders nothing; placing this component on a page clears the shared breadcrumbs once, when the
 * component first initializes.
 */
#nullable enable

using MemberManager.Blazor.Shared.Services.Interfaces;
using Microsoft.AspNetCore.Components;

namespace MemberManager.Blazor.Shared.Components
{
    public class ResetBreadCrumbs : ComponentBase
    {
        [Inject] public IApplicationStateContainer AppState { get; set; } = null!;
        
        protected override void OnInitialized()
        {
            // Nulls the breadcrumbs instead of emptying them.
            AppState.Breadcrumbs = null;
        }
    }
}
