/*
 * Renders a phone number editor as one MudBlazor grid row: a masked number field, a five-digit
 * extension field, an optional phone type dropdown and a clear button, with a validation message
 * under each field. Every edit handler writes the new value straight onto the PhoneNumber object
 * the parent passed in, then raises PhoneNumberChanged with that same object. The parent therefore
 * sees changes both through the shared instance and through the callback. When the type dropdown
 * is hidden, HandleNumberChanged sets or clears the type from IntendedPhoneNumberType itself.
 */
using System.Linq.Expressions;
using MemberManager.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.EditorComponents;

public class PhoneNumberWithExtensionEditor : ComponentBase
{
    /// <summary>
    /// Passed as the autocomplete attribute on all three inputs, kept in one constant so every
    /// field sends the same value.
    /// </summary>
    private const string AutoCompleteOff = "no-chrome-go-away";

    /// <summary>
    /// The masks are created once per component instance and reused on every render. In a MudBlazor
    /// pattern mask each 0 accepts one digit, so the number field takes ten digits and the
    /// extension field five.
    /// </summary>
    private PatternMask phoneMask = new PatternMask("(000) 000-0000");
    private PatternMask extensionMask = new PatternMask("00000");

    /// <summary>
    /// The handlers below edit this object in place. The default instance lets the fields read
    /// Number, Extension and NumberType even when the parent binds nothing.
    /// </summary>
    [Parameter]
    public PhoneNumberWithExtensionDto PhoneNumber { get; set; } =
        new PhoneNumberWithExtensionDto();

    [Parameter]
    public EventCallback<PhoneNumberWithExtensionDto> PhoneNumberChanged { get; set; }

    [Parameter]
    public string LabelText { get; set; } = "Phone Number";

    [Parameter]
    public bool Disabled { get; set; }

    [Parameter]
    public bool ShowNumberTypeSelector { get; set; } = true;

    [Parameter]
    public bool ShowBusinessNumberTypes { get; set; }

    /// <summary>
    /// The type assigned automatically when the dropdown is hidden and a number is typed. The
    /// handlers never read it while ShowNumberTypeSelector is true.
    /// </summary>
    [Parameter]
    public string IntendedPhoneNumberType { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudGrid>(0);
        builder.AddComponentParameter(1, "Justify", Justify.SpaceBetween);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(grid =>
        {
            grid.OpenComponent<MudItem>(3);
            // At md the column widths add up to twelve either way: 5 + 2 + 3 + 2 with the
            // dropdown, 8 + 2 + 2 without it. When the dropdown is hidden, the number field takes
            // its space.
            grid.AddComponentParameter(4, "md", ShowNumberTypeSelector ? 5 : 8);
            grid.AddComponentParameter(5, "xs", 12);
            grid.AddAttribute(6, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudTextField<string>>(7);
                item.AddComponentParameter(8, "Disabled", Disabled);
                item.AddComponentParameter(9, "Value", PhoneNumber.Number);
                // Value plus ValueChanged is the pair that @bind-Value would produce. Routing
                // changes through HandleNumberChanged lets the type rule run before the parent is
                // notified.
                item.AddComponentParameter(
                    10,
                    "ValueChanged",
                    EventCallback.Factory.Create<string>(this, HandleNumberChanged)
                );
                item.AddComponentParameter(11, "Label", LabelText);
                item.AddComponentParameter(12, "InputType", InputType.Telephone);
                item.AddComponentParameter(13, "Mask", phoneMask);
                item.AddAttribute(14, "autocomplete", AutoCompleteOff);
                item.CloseComponent();

                // ValidationMessage resolves the field from the For expression against a cascading
                // EditContext, so the editor must sit inside a form that supplies one. It shows
                // the errors recorded for PhoneNumber.Number.
                item.OpenComponent<ValidationMessage<string>>(16);
                item.AddComponentParameter(
                    17,
                    "For",
                    (Expression<Func<string>>)(() => PhoneNumber.Number)
                );
                item.CloseComponent();
            }));
            grid.CloseComponent();

            grid.OpenComponent<MudItem>(19);
            grid.AddComponentParameter(20, "md", 2);
            grid.AddComponentParameter(21, "xs", 12);
            grid.AddAttribute(22, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudTextField<string>>(23);
                item.AddComponentParameter(24, "Disabled", Disabled);
                item.AddComponentParameter(25, "Value", PhoneNumber.Extension);
                item.AddComponentParameter(
                    26,
                    "ValueChanged",
                    EventCallback.Factory.Create<string>(this, HandleExtensionChanged)
                );
                item.AddComponentParameter(27, "Label", "Ext");
                // MaxLength and the five-digit mask both cap the extension at five characters.
                // InputMode numeric asks mobile keyboards for digits.
                item.AddComponentParameter(28, "MaxLength", 5);
                item.AddComponentParameter(29, "Mask", extensionMask);
                item.AddComponentParameter(30, "InputMode", InputMode.numeric);
                item.AddAttribute(31, "autocomplete", AutoCompleteOff);
                item.CloseComponent();

                item.OpenComponent<ValidationMessage<string>>(33);
                item.AddComponentParameter(
                    34,
                    "For",
                    (Expression<Func<string>>)(() => PhoneNumber.Extension)
                );
                item.CloseComponent();
            }));
            grid.CloseComponent();

            if (ShowNumberTypeSelector)
            {
                grid.OpenComponent<MudItem>(35);
                grid.AddComponentParameter(36, "md", 3);
                // At xs the dropdown takes 10 of the 12 columns, which leaves room for the
                // 2-column clear button on the same row.
                grid.AddComponentParameter(37, "xs", 10);
                grid.AddAttribute(38, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudSelect<string>>(39);
                    item.AddComponentParameter(40, "Disabled", Disabled);
                    item.AddComponentParameter(41, "Value", PhoneNumber.NumberType);
                    item.AddComponentParameter(
                        42,
                        "ValueChanged",
                        EventCallback.Factory.Create<string>(this, HandleNumberTypeChanged)
                    );
                    item.AddComponentParameter(43, "Label", "Phone Type");
                    item.AddAttribute(44, "autocomplete", AutoCompleteOff);
                    item.AddAttribute(45, "ChildContent", (RenderFragment)(select =>
                    {
                        select.OpenComponent<MudSelectItem<string>>(46);
                        // An empty-string option lets the user pick no type. It has no child
                        // content, so it shows as a blank entry.
                        select.AddComponentParameter(47, "Value", string.Empty);
                        select.CloseComponent();

                        // Each AddSelectItem call uses four sequence numbers, starting at the one
                        // it is given; 49 uses 49 to 52. The starting numbers are therefore spaced
                        // at least four apart so the ranges never overlap.
                        AddSelectItem(select, 49, "Home");
                        AddSelectItem(select, 54, "Mobile");

                        // Fax, Work and Site are offered only when business types are enabled.
                        // Home, Mobile and the blank option appear whenever the dropdown does.
                        if (ShowBusinessNumberTypes)
                        {
                            AddSelectItem(select, 58, "Fax");
                            AddSelectItem(select, 63, "Work");
                            AddSelectItem(select, 68, "Site");
                        }
                    }));
                    item.CloseComponent();

                    item.OpenComponent<ValidationMessage<string>>(73);
                    item.AddComponentParameter(
                        74,
                        "For",
                        (Expression<Func<string>>)(() => PhoneNumber.NumberType)
                    );
                    item.CloseComponent();
                }));
                grid.CloseComponent();
            }

            grid.OpenComponent<MudItem>(75);
            grid.AddComponentParameter(76, "md", 2);
            grid.AddComponentParameter(77, "xs", 2);
            grid.AddAttribute(78, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudIconButton>(79);
                item.AddComponentParameter(80, "Icon", Icons.Material.Filled.Clear);
                item.AddComponentParameter(
                    81,
                    "OnClick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, ClearPhoneNumber)
                );
                item.AddComponentParameter(82, "Disabled", Disabled);
                item.AddComponentParameter(83, "Class", "mt-3");
                item.AddComponentParameter(84, "Size", Size.Medium);
                // A plain button type keeps a click from submitting an enclosing form, so only
                // ClearPhoneNumber runs.
                item.AddComponentParameter(85, "ButtonType", ButtonType.Button);
                item.CloseComponent();
            }));
            grid.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Adds one MudSelectItem whose value and visible text are both the given string, using
    /// sequence numbers sequence through sequence + 3.
    /// </summary>
    private static void AddSelectItem(RenderTreeBuilder builder, int sequence, string value)
    {
        builder.OpenComponent<MudSelectItem<string>>(sequence);
        builder.AddComponentParameter(sequence + 1, "Value", value);
        builder.AddAttribute(sequence + 2, "ChildContent", (RenderFragment)(content =>
        {
            content.AddContent(sequence + 3, value);
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Blanks the number and the extension, but resets the type only when the dropdown is visible.
    /// With the dropdown hidden, a type set from IntendedPhoneNumberType stays on the object. The
    /// parent is notified after the changes either way.
    /// </summary>
    private async Task ClearPhoneNumber()
    {
        PhoneNumber.Number = null;
        PhoneNumber.Extension = null;
        if (ShowNumberTypeSelector)
        {
            PhoneNumber.NumberType = null;
        }

        await PhoneNumberChanged.InvokeAsync(PhoneNumber);
    }

    /// <summary>
    /// With the dropdown hidden, the type follows the number. Typing a number into an entry with no
    /// type while IntendedPhoneNumberType is "Work" sets NumberType to "Work". Erasing the number
    /// to blank or whitespace clears the type to null. With the dropdown visible, neither block
    /// runs and the type is left to the user.
    /// </summary>
    private async Task HandleNumberChanged(string newValue)
    {
        PhoneNumber.Number = newValue;
        if (
            !ShowNumberTypeSelector
            && !string.IsNullOrWhiteSpace(IntendedPhoneNumberType)
            && !string.IsNullOrWhiteSpace(PhoneNumber.Number)
            && string.IsNullOrWhiteSpace(PhoneNumber.NumberType)
        )
        {
            PhoneNumber.NumberType = IntendedPhoneNumberType;
        }

        // The first block cannot fire when the number is blank, and this block fires only when it
        // is, so at most one of the two changes the type on any call.
        if (
            !ShowNumberTypeSelector
            && string.IsNullOrWhiteSpace(PhoneNumber.Number)
            && !string.IsNullOrWhiteSpace(PhoneNumber.NumberType)
        )
        {
            PhoneNumber.NumberType = null;
        }

        await PhoneNumberChanged.InvokeAsync(PhoneNumber);
    }

    /// <summary>
    /// Like the other handlers, this one mutates the shared object before notifying the parent, so
    /// the callback carries the updated instance.
    /// </summary>
    private async Task HandleNumberTypeChanged(string newValue)
    {
        PhoneNumber.NumberType = newValue;
        await PhoneNumberChanged.InvokeAsync(PhoneNumber);
    }

    private async Task HandleExtensionChanged(string newValue)
    {
        PhoneNumber.Extension = newValue;
        await PhoneNumberChanged.InvokeAsync(PhoneNumber);
    }
}
