using MudBlazor;
using MemberManager.Data.DataContracts.Web;
using Microsoft.AspNetCore.Components;

namespace MemberManager.MemberPortal.Client.Pages.Home.HomeComponents;

public partial class RegistrantStatusMessage : ComponentBase
{
    /// <summary>
    /// The name must match the one used where the value is cascaded, or this stays null and the
    /// markup throws on first render.
    /// </summary>
    [CascadingParameter(Name = "MainLayout-CascadedRegistrant")]
    public RegistrantDto Registrant { get; set; } = null!;
}
