/*
 * Renders a read-only card of a person's basic details from the shared AppState.Person, building
 * the render tree by hand with RenderTreeBuilder instead of Razor markup. A loading indicator
 * bound to IsLoading is emitted first on every render, and if no person is loaded, rendering stops
 * there. Otherwise a MudCard wraps a MudGrid with one MudItem per field: the name with a
 * membership line, then birth date, address, email, primary and secondary phone, and gender. Each
 * field except the name shows a bold caption above its value. Values are read from AppState
 * whenever the fragments run, so a re-render shows whichever person the state holds at that
 * moment.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using MemberManager.Common;
using MemberManager.Data.DataContracts;
using MemberManager.MemberPortal.Client.Shared;
using MudBlazor;
using MemberManager.Blazor.Shared.Components.DisplayComponents;

namespace MemberManager.MemberPortal.Client.Pages.Person.PersonComponents
{
    /// <summary>
    /// AppState and IsLoading are not declared in this class, so they come from
    /// MemberPortalComponentBase; the component takes no parameters of its own and depends entirely
    /// on that shared state.
    /// </summary>
    public class PersonBasicDetails : MemberPortalComponentBase
    {
        /// <summary>
        /// Despite its name, this returns a membership label, not a date. When the person's member
        /// type id equals the configured MemberTypes.MemberTypeId, it joins status and type with a
        /// space, so status "Active" and type "Member" give "Active Member". Any other type returns
        /// the type name alone. The null-conditional guards only Person, not MemberInfo, and the
        /// render path calls this only after the Person null check.
        /// </summary>
        private string GetFormattedInitiationDate()
        {
            return AppState.Person?.MemberInfo.MemberTypeId == AppState.EnvironmentConfiguration.MemberTypes.MemberTypeId
                ? $"{AppState.Person.MemberInfo.MemberStatusType} {AppState.Person.MemberInfo.MemberType}"
                : AppState.Person?.MemberInfo.MemberType;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The indicator is emitted before the null check so it still appears while no person
            // has been loaded yet.
            builder.OpenComponent<LoadingIndicator>(0);
            builder.AddComponentParameter(1, "IsLoading", IsLoading);
            builder.CloseComponent();

            // With no person there is nothing to show, so only the indicator frame is produced for
            // this render.
            if (AppState.Person is null)
            {
                return;
            }

            // Sequence numbers are constant literals that Blazor's diffing uses to match frames
            // between renders. Keep them fixed and unique within each builder when editing; gaps
            // such as 16, 20 and 30 are harmless.
            builder.OpenComponent<MudCard>(2);
            builder.AddComponentParameter(3, "Elevation", 6);
            // Each ChildContent is a lambda that reads AppState.Person when the child component
            // renders the fragment, not when this method runs. The inner code assumes Person is
            // still non-null at that point and does not check it again.
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(cardBuilder =>
            {
                cardBuilder.OpenComponent<MudCardContent>(5);
                cardBuilder.AddAttribute(6, "ChildContent", (RenderFragment)(contentBuilder =>
                {
                    contentBuilder.OpenComponent<MudGrid>(7);
                    contentBuilder.AddAttribute(8, "ChildContent", (RenderFragment)(gridBuilder =>
                    {
                        // Name and membership
                        gridBuilder.OpenComponent<MudItem>(9);
                        // xs 12 makes the name block span the full 12-column grid at every
                        // breakpoint, above all other fields.
                        gridBuilder.AddComponentParameter(10, "xs", 12);
                        gridBuilder.AddAttribute(11, "ChildContent", (RenderFragment)(itemBuilder =>
                        {
                            itemBuilder.OpenComponent<MudText>(12);
                            itemBuilder.AddComponentParameter(13, "Typo", Typo.h6);
                            itemBuilder.AddAttribute(14, "ChildContent", (RenderFragment)(textBuilder =>
                            {
                                textBuilder.AddContent(15, AppState.Person.FormattedName);
                            }));
                            itemBuilder.CloseComponent();

                            itemBuilder.OpenComponent<MudText>(17);
                            itemBuilder.AddAttribute(18, "ChildContent", (RenderFragment)(textBuilder =>
                            {
                                // This is the membership label from GetFormattedInitiationDate,
                                // shown in default typography under the h6 name.
                                textBuilder.AddContent(19, GetFormattedInitiationDate());
                            }));
                            itemBuilder.CloseComponent();
                        }));
                        gridBuilder.CloseComponent();

                        // Birth date
                        gridBuilder.OpenComponent<MudItem>(21);
                        // On the 12-column grid, this gives one field per row on extra-small
                        // screens, two per row from the small breakpoint, and one per row again at
                        // large. The following field items repeat this pattern.
                        gridBuilder.AddComponentParameter(22, "lg", 12);
                        gridBuilder.AddComponentParameter(23, "sm", 6);
                        gridBuilder.AddComponentParameter(24, "xs", 12);
                        gridBuilder.AddAttribute(25, "ChildContent", (RenderFragment)(itemBuilder =>
                        {
                            itemBuilder.OpenComponent<MudText>(26);
                            itemBuilder.AddComponentParameter(27, "Typo", Typo.body1);
                            itemBuilder.AddAttribute(28, "ChildContent", (RenderFragment)(textBuilder =>
                            {
                                // The caption is a fixed literal sent as markup so the strong tag
                                // renders as bold. The values below use AddContent, which
                                // HTML-encodes its text.
                                textBuilder.AddMarkupContent(29, "<strong>Birth Date</strong>");
                            }));
                            itemBuilder.CloseComponent();

                            itemBuilder.OpenComponent<MudText>(31);
                            itemBuilder.AddComponentParameter(32, "Typo", Typo.body1);
                            itemBuilder.AddAttribute(33, "ChildContent", (RenderFragment)(textBuilder =>
                            {
                                // The format writes, for example, 5 March 1990 as "Monday, March
                                // 5, 1990", with day and month names taken from the current
                                // culture. The two branches use distinct sequence numbers, 34 and
                                // 35, so the diff can tell which one rendered.
                                if (AppState.Person.BirthDate.HasValue)
                                {
                                    textBuilder.AddContent(34, AppState.Person.BirthDate.Value.ToString("dddd, MMMM d, yyyy"));
                                }
                                else
                                {
                                    // A missing birth date shows the fixed text N/A rather than an
                                    // empty line.
                                    textBuilder.AddContent(35, "N/A");
                                }
                            }));
                            itemBuilder.CloseComponent();
                        }));
                        gridBuilder.CloseComponent();

                        // Address
                        gridBuilder.OpenComponent<MudItem>(37);
                        gridBuilder.AddComponentParameter(38, "lg", 12);
                        gridBuilder.AddComponentParameter(39, "sm", 6);
                        gridBuilder.AddComponentParameter(40, "xs", 12);
                        gridBuilder.AddAttribute(41, "ChildContent", (RenderFragment)(itemBuilder =>
                        {
                            itemBuilder.OpenComponent<MudText>(42);
                            itemBuilder.AddComponentParameter(43, "Typo", Typo.body1);
                            itemBuilder.AddAttribute(44, "ChildContent", (RenderFragment)(textBuilder =>
                            {
                                textBuilder.AddMarkupContent(45, "<strong>Address</strong>");
                            }));
                            itemBuilder.CloseComponent();

                            itemBuilder.OpenComponent<MudText>(47);
                            itemBuilder.AddComponentParameter(48, "Typo", Typo.body1);
                            itemBuilder.AddAttribute(49, "ChildContent", (RenderFragment)(textBuilder =>
                            {
                                // Formatting of the address is left entirely to AddressDisplay;
                                // this only passes the person's Address through.
                                textBuilder.OpenComponent<AddressDisplay>(50);
                                textBuilder.AddComponentParameter(51, "Address", AppState.Person.Address);
                                textBuilder.CloseComponent();
                            }));
                            itemBuilder.CloseComponent();
                        }));
                        gridBuilder.CloseComponent();

                        // Email
                        gridBuilder.OpenComponent<MudItem>(53);
                        gridBuilder.AddComponentParameter(54, "lg", 12);
                        gridBuilder.AddComponentParameter(55, "sm", 6);
                        gridBuilder.AddComponentParameter(56, "xs", 12);
                        gridBuilder.AddAttribute(57, "ChildContent", (RenderFragment)(itemBuilder =>
                        {
                            itemBuilder.OpenComponent<MudText>(58);
                            itemBuilder.AddComponentParameter(59, "Typo", Typo.body1);
                            itemBuilder.AddAttribute(60, "ChildContent", (RenderFragment)(textBuilder =>
                            {
                                textBuilder.AddMarkupContent(61, "<strong>Email</strong>");
                            }));
                            itemBuilder.CloseComponent();

                            itemBuilder.OpenComponent<MudText>(63);
                            itemBuilder.AddComponentParameter(64, "Typo", Typo.body1);
                            itemBuilder.AddAttribute(65, "ChildContent", (RenderFragment)(textBuilder =>
                            {
                                // The email is shown as plain encoded text, with no fallback text
                                // of its own for a missing value.
                                textBuilder.AddContent(66, AppState.Person.EmailAddress);
                            }));
                            itemBuilder.CloseComponent();
                        }));
                        gridBuilder.CloseComponent();

                        // Primary phone
                        gridBuilder.OpenComponent<MudItem>(68);
                        gridBuilder.AddComponentParameter(69, "lg", 12);
                        gridBuilder.AddComponentParameter(70, "sm", 6);
                        gridBuilder.AddComponentParameter(71, "xs", 12);
                        gridBuilder.AddAttribute(72, "ChildContent", (RenderFragment)(itemBuilder =>
                        {
                            itemBuilder.OpenComponent<MudText>(73);
                            itemBuilder.AddComponentParameter(74, "Typo", Typo.body1);
                            itemBuilder.AddAttribute(75, "ChildContent", (RenderFragment)(textBuilder =>
                            {
                                textBuilder.AddMarkupContent(76, "<strong>Primary Phone</strong>");
                            }));
                            itemBuilder.CloseComponent();

                            itemBuilder.OpenComponent<MudText>(78);
                            itemBuilder.AddComponentParameter(79, "Typo", Typo.body1);
                            itemBuilder.AddAttribute(80, "ChildContent", (RenderFragment)(textBuilder =>
                            {
                                textBuilder.OpenComponent<PhoneNumberDisplay>(81);
                                // The primary phone's display component sits inside a body1
                                // MudText, like the other values.
                                textBuilder.AddComponentParameter(82, "PhoneNumber", AppState.Person.PrimaryPhoneNumber);
                                textBuilder.CloseComponent();
                            }));
                            itemBuilder.CloseComponent();
                        }));
                        gridBuilder.CloseComponent();

                        // Secondary phone
                        gridBuilder.OpenComponent<MudItem>(84);
                        gridBuilder.AddComponentParameter(85, "lg", 12);
                        gridBuilder.AddComponentParameter(86, "sm", 6);
                        gridBuilder.AddComponentParameter(87, "xs", 12);
                        gridBuilder.AddAttribute(88, "ChildContent", (RenderFragment)(itemBuilder =>
                        {
                            itemBuilder.OpenComponent<MudText>(89);
                            itemBuilder.AddComponentParameter(90, "Typo", Typo.body1);
                            itemBuilder.AddAttribute(91, "ChildContent", (RenderFragment)(textBuilder =>
                            {
                                textBuilder.AddMarkupContent(92, "<strong>Secondary Phone</strong>");
                            }));
                            itemBuilder.CloseComponent();

                            // Unlike the primary phone, the secondary phone's PhoneNumberDisplay
                            // is placed directly in the grid item, without a MudText wrapper
                            // around it.
                            itemBuilder.OpenComponent<PhoneNumberDisplay>(94);
                            itemBuilder.AddComponentParameter(95, "PhoneNumber", AppState.Person.SecondaryPhoneNumber);
                            itemBuilder.CloseComponent();
                        }));
                        gridBuilder.CloseComponent();

                        // Gender
                        gridBuilder.OpenComponent<MudItem>(97);
                        gridBuilder.AddComponentParameter(98, "lg", 12);
                        gridBuilder.AddComponentParameter(99, "sm", 6);
                        gridBuilder.AddComponentParameter(100, "xs", 12);
                        gridBuilder.AddAttribute(101, "ChildContent", (RenderFragment)(itemBuilder =>
                        {
                            itemBuilder.OpenComponent<MudText>(102);
                            itemBuilder.AddComponentParameter(103, "Typo", Typo.body1);
                            itemBuilder.AddAttribute(104, "ChildContent", (RenderFragment)(textBuilder =>
                            {
                                textBuilder.AddMarkupContent(105, "<strong>Gender</strong>");
                            }));
                            itemBuilder.CloseComponent();

                            // Gender goes through NullableTextDisplay, which receives the possibly
                            // missing value as Text and decides how to show it.
                            itemBuilder.OpenComponent<NullableTextDisplay>(107);
                            itemBuilder.AddComponentParameter(108, "Text", AppState.Person.Gender);
                            itemBuilder.CloseComponent();
                        }));
                        gridBuilder.CloseComponent();
                    }));
                    contentBuilder.CloseComponent();
                }));
                cardBuilder.CloseComponent();
            }));
            // Every OpenComponent must be matched by a CloseComponent on the same builder. Here
            // the card, its content, its grid and each item close in reverse order of opening,
            // which keeps the frames nested correctly.
            builder.CloseComponent();
        }
    }
}
