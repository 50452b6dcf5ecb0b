using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Components.WebAssembly.Http;
using Microsoft.JSInterop;
using MemberManager.MemberPortal.Client;
using MemberManager.MemberPortal.Client.Shared;
using MudBlazor;
using MemberManager.Blazor.Shared.Components.DisplayComponents;

namespace MemberManager.MemberPortal.Client;

/// <summary>
/// _Imports.
/// </summary>
public partial class _Imports
{
}
