#pragma warning disable S125

#region Microsoft
global using Microsoft.AspNetCore.Components;
global using Microsoft.AspNetCore.Components.Forms;
global using Microsoft.AspNetCore.Components.Routing;
global using Microsoft.AspNetCore.Components.Web;
global using Microsoft.Extensions.DependencyInjection;
global using Microsoft.JSInterop;
#endregion Microsoft

#region System

global using System.Collections.Concurrent;
global using System.Collections.Frozen;
global using System.Collections.Immutable;
global using System.ComponentModel.DataAnnotations;
global using System.ComponentModel;
global using System.Data;
global using System.Diagnostics.CodeAnalysis;
global using System.Linq.Expressions;
global using System.Net;
global using System.Net.Http;
global using System.Net.Http.Headers;
global using System.Net.Http.Json;
global using System.Text.Json.Serialization;
global using System.Text.Json;
#endregion System
#pragma warning restore S125

namespace MemberManager.Blazor.Shared
{
    /// <inheritdoc cref="ComponentBase" />
    public partial class _Imports
    {
    }
}
