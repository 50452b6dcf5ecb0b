/*
 * Lists the person's trade certifications, with a layout chosen by screen size. Initialization
 * fetches the person's certifications and the certification type lookup together, then marks the
 * initial load complete. Rendering hands both lists to a mobile view shown at medium and smaller
 * breakpoints and a desktop view shown at large and up.
 */
using MemberManager.Data.DataContracts.Person;
using MemberManager.Data.DataContracts.Shared;
using MemberManager.MemberPortal.Client.Shared;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Person.PersonComponents;
public class PersonTradeCertifications : MemberPortalComponentBase
{
    /// <summary>
    /// Both lists start empty, so the views get empty collections before loading and, for quality
    /// control personnel, the certification list stays empty.
    /// </summary>
    private List<PersonTradeCertificationDto> items = new List<PersonTradeCertificationDto>();
    private IList<TradeCertificationTypeDto> tradeCertifications = new List<TradeCertificationTypeDto>();
    protected override async Task OnInitializedAsync()
    {
        SetLoadingActive();
        // The certifications and the lookup of certification types load concurrently; both must
        // finish before the initial load is marked complete. The certifications load on the
        // renderer's thread, as its loading flags re-render the component.
        await Task.WhenAll(new[]
        {
            LoadCertificationsAsync(),
            Task.Run(async () => { tradeCertifications = await LookupsClient.GetTradeCertificationTypesAsync(); })
        });
        SetLoadingInactive();
        SetInitialLoadComplete();
    }
    
    /// <summary>
    /// Skipped for quality control personnel, leaving items empty. Otherwise it toggles the loading
    /// state around its own fetch, inside the outer toggle made by OnInitializedAsync.
    /// </summary>
    private async Task LoadCertificationsAsync()
    {
        if (!AppState.PersonMemberInfo.IsQualityControlPersonnel)
        {
            SetLoadingActive();
            items = await PersonClient.GetTradeCertificationsAsync();
            SetLoadingInactive();
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudGrid>(0);
        builder.AddComponentParameter(1, "Justify", Justify.SpaceEvenly);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(gridBuilder =>
        {
            gridBuilder.OpenComponent<MudItem>(0);
            gridBuilder.AddComponentParameter(1, "xs", 12);
            gridBuilder.AddAttribute(2, "ChildContent", (RenderFragment)(itemBuilder =>
            {
                // The provider supplies the current breakpoint to the two MudHidden children below
                // it.
                itemBuilder.OpenComponent<MudBreakpointProvider>(0);
                itemBuilder.AddAttribute(1, "ChildContent", (RenderFragment)(providerBuilder =>
                {
                    providerBuilder.OpenComponent<MudHidden>(0);
                    providerBuilder.AddComponentParameter(1, "Breakpoint", Breakpoint.MdAndDown);
                    // Invert makes MudHidden show its content only when the breakpoint matches, so
                    // the mobile view appears at medium and down.
                    providerBuilder.AddComponentParameter(2, "Invert", true);
                    providerBuilder.AddAttribute(3, "ChildContent", (RenderFragment)(hiddenBuilder =>
                    {
                        hiddenBuilder.OpenComponent<PersonTradeCertificationsMobileView>(0);
                        hiddenBuilder.AddComponentParameter(1, "TradeCertifications", (IEnumerable<PersonTradeCertificationDto>)items);
                        hiddenBuilder.AddComponentParameter(2, "TradeCertificateTypes", (IEnumerable<TradeCertificationTypeDto>)tradeCertifications);
                        hiddenBuilder.CloseComponent();
                    }));
                    providerBuilder.CloseComponent();

                    // Sequences 4 to 7 continue after the first MudHidden's 0 to 3 within the same
                    // builder; this one shows the desktop view at large and up.
                    providerBuilder.OpenComponent<MudHidden>(4);
                    providerBuilder.AddComponentParameter(5, "Breakpoint", Breakpoint.LgAndUp);
                    providerBuilder.AddComponentParameter(6, "Invert", true);
                    providerBuilder.AddAttribute(7, "ChildContent", (RenderFragment)(hiddenBuilder =>
                    {
                        hiddenBuilder.OpenComponent<PersonTradeCertificationsDesktopView>(0);
                        hiddenBuilder.AddComponentParameter(1, "TradeCertifications", (IEnumerable<PersonTradeCertificationDto>)items);
                        hiddenBuilder.AddComponentParameter(2, "TradeCertificateTypes", (IEnumerable<TradeCertificationTypeDto>)tradeCertifications);
                        hiddenBuilder.CloseComponent();
                    }));
                    providerBuilder.CloseComponent();
                }));
                itemBuilder.CloseComponent();
            }));
            gridBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
