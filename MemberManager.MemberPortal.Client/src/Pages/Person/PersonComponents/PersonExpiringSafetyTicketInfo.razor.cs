/*
 * Shows a card listing the signed-in member's job-ready tickets that are up for renewal, with a
 * button that opens the profile page. Tickets are fetched once on initialization, and only for
 * members who are not quality control personnel. For quality control members the card shows a
 * not-applicable message and no button. The grid is built in code, and a shared helper adds each
 * text column with its own sequence numbers.
 */
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Data.DataContracts.Person;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Person.PersonComponents;

public class PersonExpiringSafetyTicketInfo : MemberPortalComponentBase
{
    /// <summary>
    /// Stays empty for quality control members because the fetch is skipped for them.
    /// </summary>
    private List<PersonWithExpiringJobReadyTicketsListItem> expiringTickets = [];

    protected override async Task OnInitializedAsync()
    {
        // The loading flag is cleared only after the fetch, and the grid's Loading parameter and
        // LoadingContent read that flag to show the indicator meanwhile.
        SetLoadingActive(); await LoadPersonExpiringTickets(); SetLoadingInactive(); SetInitialLoadComplete();
    }

    private async Task LoadPersonExpiringTickets()
    {
        // Compared with false rather than negated, so the fetch runs only when the flag is exactly
        // false.
        if (AppState.PersonMemberInfo.IsQualityControlPersonnel == false)
            expiringTickets = await PersonClient.GetWeldersExpiringTicketsAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudCard>(0);
        builder.AddComponentParameter(1, "Elevation", 6);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(cardBuilder =>
        {
            cardBuilder.OpenComponent<MudCardHeader>(3);
            cardBuilder.AddAttribute(4, "CardHeaderContent", (RenderFragment)(headerBuilder =>
            {
                headerBuilder.OpenComponent<MudText>(5);
                headerBuilder.AddComponentParameter(6, "Typo", Typo.h6);
                headerBuilder.AddAttribute(7, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(8, "Job Ready Dispatch Tickets Up For Renewal")));
                headerBuilder.CloseComponent();
            }));
            cardBuilder.CloseComponent();

            cardBuilder.OpenComponent<MudCardContent>(9);
            cardBuilder.AddAttribute(10, "ChildContent", (RenderFragment)(contentBuilder =>
            {
                contentBuilder.OpenComponent<MudGrid>(11);
                contentBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(gridBuilder =>
                {
                    gridBuilder.OpenComponent<MudItem>(13);
                    gridBuilder.AddComponentParameter(14, "xs", 12);
                    // The method group is converted to a RenderFragment, so the content is rebuilt
                    // from the current state on each render.
                    gridBuilder.AddAttribute(15, "ChildContent", (RenderFragment)BuildTicketsContent);
                    gridBuilder.CloseComponent();

                    gridBuilder.OpenComponent<MudItem>(16);
                    gridBuilder.AddComponentParameter(17, "xs", 12);
                    gridBuilder.AddAttribute(18, "ChildContent", (RenderFragment)BuildViewTicketsButton);
                    gridBuilder.CloseComponent();
                }));
                contentBuilder.CloseComponent();
            }));
            cardBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void BuildTicketsContent(RenderTreeBuilder builder)
    {
        // This branch uses sequence numbers 0 to 2 and the grid starts at 3, so the render diff
        // keeps the two branches apart when the flag differs between renders.
        if (AppState.PersonMemberInfo.IsQualityControlPersonnel)
        {
            builder.OpenComponent<MudText>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(2, "Not applicable to QCC members")));
            builder.CloseComponent();
            return;
        }

        builder.OpenComponent<MudDataGrid<PersonWithExpiringJobReadyTicketsListItem>>(3);
        builder.AddComponentParameter(4, "Items", (IEnumerable<PersonWithExpiringJobReadyTicketsListItem>)expiringTickets);
        builder.AddComponentParameter(5, "Loading", IsLoading);
        builder.AddComponentParameter(6, "Elevation", 0);
        builder.AddComponentParameter(7, "Bordered", true);
        builder.AddComponentParameter(8, "Outlined", true);
        builder.AddComponentParameter(9, "Hover", false);
        builder.AddComponentParameter(10, "Dense", true);
        builder.AddComponentParameter(11, "Breakpoint", Breakpoint.None);
        builder.AddComponentParameter(12, "Striped", true);
        builder.AddAttribute(13, "LoadingContent", (RenderFragment)(loadingBuilder =>
        {
            loadingBuilder.OpenComponent<LoadingIndicator>(0);
            loadingBuilder.AddComponentParameter(1, "IsLoading", IsLoading);
            loadingBuilder.CloseComponent();
        }));
        builder.AddAttribute(14, "NoRecordsContent", (RenderFragment)(noRecordsBuilder => noRecordsBuilder.AddContent(0, "No tickets up for renewal at this time.")));
        builder.AddAttribute(15, "Columns", (RenderFragment)(columnsBuilder =>
        {
            // AddTextColumn uses sequence, sequence + 1 and sequence + 2, so the second column
            // starts at 3 to keep the numbers from overlapping.
            AddTextColumn(columnsBuilder, 0, "Ticket", item => item.CourseName);
            // A null expiry date gives null text, and NullableTextDisplay receives it unchanged;
            // other dates show as abbreviated month, day and four-digit year.
            AddTextColumn(columnsBuilder, 3, "Expiry Date", item => item.ExpiryDate?.ToString("MMM d, yyyy"));
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Adds one TemplateColumn whose cells pass the text from getText for the row item to
    /// NullableTextDisplay, taking three sequence numbers starting at sequence.
    /// </summary>
    private static void AddTextColumn(RenderTreeBuilder builder, int sequence, string title, Func<PersonWithExpiringJobReadyTicketsListItem, string> getText)
    {
        builder.OpenComponent<TemplateColumn<PersonWithExpiringJobReadyTicketsListItem>>(sequence);
        builder.AddComponentParameter(sequence + 1, "Title", title);
        // The cell template is called once per row with a CellContext, and context.Item is the row
        // being drawn.
        builder.AddComponentParameter(sequence + 2, "CellTemplate", (RenderFragment<CellContext<PersonWithExpiringJobReadyTicketsListItem>>)(context => cellBuilder =>
        {
            cellBuilder.OpenComponent<NullableTextDisplay>(0);
            cellBuilder.AddComponentParameter(1, "Text", getText(context.Item));
            cellBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders nothing for quality control members, leaving the second grid item empty.
    /// </summary>
    private void BuildViewTicketsButton(RenderTreeBuilder builder)
    {
        if (!AppState.PersonMemberInfo.IsQualityControlPersonnel)
        {
            builder.OpenComponent<MudButton>(0);
            // EventCallback.Factory with this as the receiver makes the component re-render after
            // the click handler runs.
            builder.AddComponentParameter(1, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Navigation.NavigateTo("/my-profile")));
            builder.AddComponentParameter(2, "Variant", Variant.Filled);
            builder.AddComponentParameter(3, "ButtonType", ButtonType.Button);
            builder.AddComponentParameter(4, "Color", Color.Primary);
            builder.AddAttribute(5, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(6, "View Tickets")));
            builder.CloseComponent();
        }
    }
}
