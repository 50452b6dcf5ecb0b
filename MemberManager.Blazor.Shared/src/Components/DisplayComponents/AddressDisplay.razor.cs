/*
 * Renders a postal address with MudBlazor text in one of three forms: a single placeholder line
 * when there is no address, one line holding the full address, or a stack of lines. The stacked
 * form shows the street lines, then the city with a province name component, the postal code, an
 * optional country name component and an optional warning alert. Typo, NullText, WarningColor and
 * the warning flag are passed down to the province and country components, so they show missing
 * values the same way this component does.
 */
using MemberManager.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
namespace MemberManager.Blazor.Shared.Components.DisplayComponents
{
    public class AddressDisplay : ComponentBase
    {
        [Parameter]
        public bool DisplayOnSingleLine { get; set; } = false;
        [Parameter]
        public bool ShowWarningColorWhenNull { get; set; } = false;
        [Parameter]
        public bool ShowBadAddressIndicator { get; set; } = false;
        [Parameter]
        public AddressDto Address { get; set; } = new();
        [Parameter]
        public string NullText { get; set; } = "N/A";
        [Parameter]
        public Color WarningColor { get; set; } = Color.Warning;
        [Parameter]
        public Typo Typo { get; set; } = Typo.body1;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A null Address and an IsEmpty one both take the placeholder branch and return before
            // any other Address member is read further down.
            AddressDto address = Address;
            if (address == null || address.IsEmpty)
            {
                builder.OpenComponent<MudText>(0);
                builder.AddComponentParameter(1, "Typo", Typo);
                // The warning colour is used only when ShowWarningColorWhenNull is set; for
                // example, with the defaults the placeholder shows "N/A" in Color.Default, and
                // turning the flag on shows it in Color.Warning.
                builder.AddComponentParameter(2, "Color", ShowWarningColorWhenNull ? WarningColor : Color.Default);
                builder.AddAttribute(3, "ChildContent", (RenderFragment)(text => text.AddContent(0, NullText)));
                builder.CloseComponent();
                return;
            }
            if (DisplayOnSingleLine)
            {
                // Single-line mode shows only FullAddress, so the province and country components
                // and the bad-address alert are not rendered in this form.
                RenderText(builder, 10, text => text.AddContent(0, Address.FullAddress));
                return;
            }
            builder.OpenComponent<MudStack>(20);
            builder.AddComponentParameter(21, "Spacing", 0);
            builder.AddAttribute(22, "ChildContent", (RenderFragment)BuildAddressLines);
            builder.CloseComponent();
        }

        /// <summary>
        /// Each RenderText call uses three sequence numbers (base, base+1, base+2), so the call
        /// sites step by 3 (0, 3, 6, 9, 12) and the alert starts at 15, which keeps every frame's
        /// sequence distinct for Blazor's diffing.
        /// </summary>
        private void BuildAddressLines(RenderTreeBuilder lines)
        {
            RenderText(lines, 0, text => text.AddContent(0, Address.Address1));
            if (Address.HasAddress2)
            {
                RenderText(lines, 3, text => text.AddContent(0, Address.Address2));
            }
            RenderText(lines, 6, text =>
            {
                text.AddContent(0, Address.City);
                text.AddMarkupContent(1, ", ");
                text.OpenComponent<ProvinceNameDisplay>(2);
                text.AddComponentParameter(3, "ProvinceIsoCode", Address.RegionCode);
                AddNameDisplayParameters(text, 4);
                text.CloseComponent();
            });
            // A null PostalCode gives null content, so the line renders empty instead of throwing.
            RenderText(lines, 9, text => text.AddContent(0, Address.PostalCode?.ToUpper()));
            if (Address.HasCountryCode)
            {
                RenderText(lines, 12, text =>
                {
                    text.OpenComponent<CountryNameDisplay>(0);
                    text.AddComponentParameter(1, "CountryIsoCode", Address.CountryCode);
                    AddNameDisplayParameters(text, 2);
                    text.CloseComponent();
                });
            }
            // The alert needs both the address flag and the component parameter; with
            // ShowBadAddressIndicator false, a flagged address renders like any other.
            if (Address.IsBadAddress && ShowBadAddressIndicator)
            {
                lines.OpenComponent<MudAlert>(15);
                lines.AddComponentParameter(16, "Severity", Severity.Warning);
                lines.AddComponentParameter(17, "Variant", Variant.Text);
                lines.AddAttribute(18, "ChildContent", (RenderFragment)(alert =>
                {
                    alert.OpenComponent<MudText>(0);
                    alert.AddComponentParameter(1, "Typo", Typo.caption);
                    alert.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, "Flagged as bad address")));
                    alert.CloseComponent();
                }));
                lines.CloseComponent();
            }
        }

        /// <summary>
        /// Wraps a content fragment in a MudText that uses the component-wide Typo, so every
        /// address line shares one text style.
        /// </summary>
        private void RenderText(RenderTreeBuilder builder, int sequence, RenderFragment content)
        {
            builder.OpenComponent<MudText>(sequence);
            builder.AddComponentParameter(sequence + 1, "Typo", Typo);
            builder.AddAttribute(sequence + 2, "ChildContent", content);
            builder.CloseComponent();
        }

        /// <summary>
        /// Uses four consecutive sequence numbers from its base; callers pass the next free number
        /// after their own ISO code parameter (4 after 3, 2 after 1).
        /// </summary>
        private void AddNameDisplayParameters(RenderTreeBuilder builder, int sequence)
        {
            builder.AddComponentParameter(sequence, "ShowWarningColorWhenNull", ShowWarningColorWhenNull);
            builder.AddComponentParameter(sequence + 1, "Typo", Typo);
            builder.AddComponentParameter(sequence + 2, "NullText", NullText);
            builder.AddComponentParameter(sequence + 3, "WarningColor", WarningColor);
        }
    }
}
