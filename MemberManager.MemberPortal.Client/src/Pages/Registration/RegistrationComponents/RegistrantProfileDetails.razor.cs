/*
 * Renders a registrant's profile as two MudBlazor cards built directly with RenderTreeBuilder. The
 * first card has a header with the registrant's formatted name and an edit button, above a grid of
 * personal details. The second card shows the name of another lodge. OnInitializedAsync fetches
 * the lodge list through LookupsClient, and the lodge card uses that list to turn
 * AlsoMemberOfLodgeCompanyId into a name. The loading indicator renders on every pass, but the
 * cards render only once Registrant is set. The static helpers wrap each piece in its own region,
 * so the fragments passed to them can number their frames from 0 without clashing.
 */
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Data.DataContracts.Company;
using MemberManager.Data.DataContracts.Web;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Registration.RegistrationComponents
{
    public class RegistrantProfileDetails : MemberPortalComponentBase
    {
        /// <summary>
        /// SVG path markup, passed as the Icon parameter of the edit button in RenderEditAction.
        /// </summary>
        private const string EditIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M3 17.25V21h3.75L17.81 9.94l-3.75-3.75L3 17.25zM20.71 7.04c.39-.39.39-1.02 0-1.41l-2.34-2.34c-.39-.39-1.02-.39-1.41 0l-1.83 1.83 3.75 3.75 1.83-1.83z\"/>";

        /// <summary>
        /// Starts as an empty list so the lodge card can render before the lookup returns; until
        /// then, the lodge name is resolved against an empty list.
        /// </summary>
        private IList<LodgeListItem> lodges = new List<LodgeListItem>();

        [Parameter] public RegistrantDto Registrant { get; set; }
 
        /// <summary>
        /// The loading state is switched on around the single lodge fetch, so the indicator shows
        /// and the edit button stays disabled while the request is pending.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            SetLoadingActive();

            lodges = await LookupsClient.GetLodgesAsync();

            SetLoadingInactive();

            SetInitialLoadComplete();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Emitted before the null check, so the indicator still appears while Registrant has
            // not been supplied.
            builder.OpenComponent<LoadingIndicator>(0);
            builder.AddComponentParameter(1, "IsLoading", IsLoading);
            builder.CloseComponent();

            // Both card fragments dereference Registrant, so this early return keeps them from
            // running against null.
            if (Registrant is null)
            {
                return;
            }

            // Sequence numbers are fixed constants tied to their source position, so the early
            // return above does not shift the numbering Blazor uses to diff renders.
            builder.OpenComponent<MudCard>(2);
            builder.AddComponentParameter(3, "Elevation", 6);
            builder.AddComponentParameter(4, "Class", "mb-3");
            builder.AddAttribute(5, "ChildContent", (RenderFragment)RenderProfileCard);
            builder.CloseComponent();

            builder.OpenComponent<MudCard>(6);
            builder.AddComponentParameter(7, "Elevation", 6);
            builder.AddAttribute(8, "ChildContent", (RenderFragment)RenderLodgeCard);
            builder.CloseComponent();
        }

        /// <summary>
        /// Header slot shows FormattedName as h6 text, and the actions slot holds the edit button;
        /// the content is a MudGrid with spacing 2 filled by RenderProfileItems.
        /// </summary>
        private void RenderProfileCard(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudCardHeader>(0);
            builder.AddAttribute(1, "CardHeaderContent", (RenderFragment)(headerBuilder =>
            {
                headerBuilder.OpenComponent<MudText>(0);
                headerBuilder.AddComponentParameter(1, "Typo", Typo.h6);
                headerBuilder.AddAttribute(2, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(0, Registrant.FormattedName)));
                headerBuilder.CloseComponent();
            }));
            builder.AddAttribute(2, "CardHeaderActions", (RenderFragment)RenderEditAction);
            builder.CloseComponent();

            builder.OpenComponent<MudCardContent>(3);
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(contentBuilder =>
            {
                contentBuilder.OpenComponent<MudGrid>(0);
                contentBuilder.AddComponentParameter(1, "Spacing", 2);
                contentBuilder.AddAttribute(2, "ChildContent", (RenderFragment)RenderProfileItems);
                contentBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Wraps the edit icon button in a tooltip reading "Edit Profile"; the button navigates
        /// through Href instead of handling a click.
        /// </summary>
        private void RenderEditAction(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudTooltip>(0);
            builder.AddComponentParameter(1, "Delay", 500d);
            builder.AddComponentParameter(2, "Duration", 2000d);
            builder.AddComponentParameter(3, "Text", "Edit Profile");
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(tooltipBuilder =>
            {
                tooltipBuilder.OpenComponent<MudIconButton>(0);
                tooltipBuilder.AddComponentParameter(1, "Color", Color.Primary);
                tooltipBuilder.AddComponentParameter(2, "ButtonType", ButtonType.Button);
                tooltipBuilder.AddComponentParameter(3, "Variant", Variant.Filled);
                tooltipBuilder.AddComponentParameter(4, "Icon", EditIcon);
                // Editing is blocked while data loads and permanently once the registration has
                // been submitted.
                tooltipBuilder.AddComponentParameter(5, "Disabled", IsLoading || Registrant.IsSubmitted);
                tooltipBuilder.AddComponentParameter(6, "Href", "registration/my-details");
                tooltipBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Each of the six items gets its own sequence, 0 to 5, which RenderDetailItem turns into a
        /// region, so every value fragment can restart its numbering at 0.
        /// </summary>
        private void RenderProfileItems(RenderTreeBuilder builder)
        {
            // Uses the long date pattern, e.g. 1985-03-05 becomes "Tuesday, March 5, 1985" under
            // an English culture; a missing date shows "N/A".
            RenderDetailItem(builder, 0, "Birth Date", valueBuilder => RenderBodyText(valueBuilder, textBuilder =>
                textBuilder.AddContent(0, Registrant.BirthDate.HasValue
                    ? Registrant.BirthDate.Value.ToString("dddd, MMMM d, yyyy")
                    : "N/A")));

            RenderDetailItem(builder, 1, "Address", valueBuilder => RenderBodyText(valueBuilder, textBuilder =>
            {
                textBuilder.OpenComponent<AddressDisplay>(0);
                textBuilder.AddComponentParameter(1, "Address", Registrant.Address);
                textBuilder.CloseComponent();
            }));

            RenderDetailItem(builder, 2, "Email", valueBuilder => RenderBodyText(valueBuilder, textBuilder =>
                textBuilder.AddContent(0, Registrant.EmailAddress)));

            RenderDetailItem(builder, 3, "Primary Phone", valueBuilder => RenderBodyText(valueBuilder, textBuilder =>
            {
                textBuilder.OpenComponent<PhoneNumberDisplay>(0);
                textBuilder.AddComponentParameter(1, "PhoneNumber", Registrant.PrimaryPhoneNumber);
                textBuilder.CloseComponent();
            }));

            // Unlike the four items above, secondary phone and gender are not wrapped in
            // RenderBodyText, so they render with the display component's own styling.
            RenderDetailItem(builder, 4, "Secondary Phone", valueBuilder =>
            {
                valueBuilder.OpenComponent<PhoneNumberDisplay>(0);
                valueBuilder.AddComponentParameter(1, "PhoneNumber", Registrant.SecondaryPhoneNumber);
                valueBuilder.CloseComponent();
            });

            RenderDetailItem(builder, 5, "Gender", valueBuilder =>
            {
                valueBuilder.OpenComponent<NullableTextDisplay>(0);
                valueBuilder.AddComponentParameter(1, "Text", Registrant.Gender);
                valueBuilder.CloseComponent();
            });
        }

        /// <summary>
        /// A single item labelled "Other Lodge", whose value comes from looking up the registrant's
        /// other lodge id in the fetched lodge list.
        /// </summary>
        private void RenderLodgeCard(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudCardContent>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(contentBuilder =>
            {
                contentBuilder.OpenComponent<MudItem>(0);
                contentBuilder.AddAttribute(1, "ChildContent", (RenderFragment)(itemBuilder =>
                {
                    RenderLabel(itemBuilder, 0, "Other Lodge");
                    itemBuilder.OpenComponent<NullableTextDisplay>(1);
                    itemBuilder.AddComponentParameter(2, "Text", lodges.GetLodgeName(Registrant.AlsoMemberOfLodgeCompanyId));
                    itemBuilder.AddComponentParameter(3, "Typo", Typo.body1);
                    itemBuilder.CloseComponent();
                }));
                contentBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Lays out one label/value cell: 12 columns at xs and lg, and 6 at sm. The outer region
        /// scopes the caller-chosen sequence, and the inner region isolates the value fragment, so
        /// its own sequence 0 cannot collide with the label's 0.
        /// </summary>
        private static void RenderDetailItem(RenderTreeBuilder builder, int sequence, string label, RenderFragment value)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<MudItem>(0);
            builder.AddComponentParameter(1, "lg", 12);
            builder.AddComponentParameter(2, "sm", 6);
            builder.AddComponentParameter(3, "xs", 12);
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(itemBuilder =>
            {
                RenderLabel(itemBuilder, 0, label);
                itemBuilder.OpenRegion(1);
                value(itemBuilder);
                itemBuilder.CloseRegion();
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        private static void RenderLabel(RenderTreeBuilder builder, int sequence, string label)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<MudText>(0);
            builder.AddComponentParameter(1, "Typo", Typo.body1);
            // The label is inserted as raw markup inside a strong element, so it renders bold.
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddMarkupContent(0, $"<strong>{label}</strong>")));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Wraps content in body1 text; it opens no region because callers already invoke it inside
        /// the region created by RenderDetailItem.
        /// </summary>
        private static void RenderBodyText(RenderTreeBuilder builder, RenderFragment content)
        {
            builder.OpenComponent<MudText>(0);
            builder.AddComponentParameter(1, "Typo", Typo.body1);
            builder.AddAttribute(2, "ChildContent", content);
            builder.CloseComponent();
        }
    }
}
