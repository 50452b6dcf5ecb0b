/*
 * Holds the MudBlazor theme for the partial App component: one light palette with fixed hex brand
 * colours, plus gray shades taken from MudBlazor's Colors presets.
 */
using MemberManager.Blazor.Shared.Models;
using MemberManager.Common.Configuration;
using MemberManager.MemberPortal.Client.Services;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;
using MudBlazor;
using BlazorApplicationInsights;
using BlazorApplicationInsights.Models;
using Microsoft.Authentication.WebAssembly.Msal.Models;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.DependencyInjection;

namespace MemberManager.MemberPortal.Client
{
    partial class App
    {
        /// <summary>
        /// Created once per App instance and never reassigned. Only PaletteLight is set, so any
        /// dark palette, typography or layout value not listed here keeps MudBlazor's default.
        /// </summary>
        private readonly MudTheme defaultTheme = new()
        {
            PaletteLight = new PaletteLight()
            {
                Primary = "#222964", // blue head
                Secondary = "#ecbd37",          // yellow accent
                Success = "#28a745",   //green
                Surface = "#ffffff",            // white background
                Dark = "#1a1a1a",               // dark text
                BackgroundGray = Colors.Gray.Lighten4,
                Background = Colors.Gray.Lighten4,
                DrawerBackground = Colors.BlueGray.Lighten5
            }

        };
    }

}
