/*
 * Renders a person's payments as a dense, fixed-header MudDataGrid for desktop layouts, taking
 * Items, IsLoading and OnEdit from PersonPaymentsViewBase. Clicking any row raises OnEdit with
 * that row's PersonPaymentListItem, and the grid offers no sorting or filtering. BuildColumns
 * declares the fixed columns and uses AddCurrencyColumn to stamp out six currency columns with a
 * shared format, each call taking a block of four sequence numbers.
 */
using System.Linq.Expressions;
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Data.DataContracts.Accounting;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Payments;
public class PersonPaymentsDesktopView : PersonPaymentsViewBase
{
    public PersonPaymentsDesktopView() { }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudDataGrid<PersonPaymentListItem>>(0);
        builder.AddComponentParameter(1, "Items", Items);
        builder.AddComponentParameter(2, "Elevation", 6);
        builder.AddComponentParameter(3, "Loading", IsLoading);
        builder.AddComponentParameter(4, "Bordered", true);
        builder.AddComponentParameter(5, "Hover", true);
        builder.AddComponentParameter(6, "Dense", true);
        builder.AddComponentParameter(7, "Striped", true);
        builder.AddComponentParameter(8, "Filterable", false);
        builder.AddComponentParameter(9, "FixedHeader", true);
        // With FixedHeader, the 65vh height keeps the header visible while rows scroll inside the
        // grid.
        builder.AddComponentParameter(10, "Height", "65vh");
        builder.AddComponentParameter(11, "SortMode", SortMode.None);
        // The clickable class goes on every row, matching the row-wide click handler below, which
        // passes the clicked row's item to OnEdit.
        builder.AddComponentParameter(12, "RowClass", "clickable");
        builder.AddComponentParameter(13, "RowClick",
            EventCallback.Factory.Create<DataGridRowClickEventArgs<PersonPaymentListItem>>(this, args => OnEdit.InvokeAsync(args.Item)));
        builder.AddAttribute(14, "LoadingContent", (RenderFragment)(loading =>
        {
            loading.OpenComponent<GridDataLoadingPlaceholder>(15);
            loading.CloseComponent();
        }));
        builder.AddAttribute(16, "NoRecordsContent", (RenderFragment)(empty =>
            empty.AddMarkupContent(17, "\r\n        No records to display.\r\n    ")));
        builder.AddAttribute(18, "Columns", (RenderFragment)BuildColumns);
        builder.CloseComponent();
    }

    /// <summary>
    /// Static because the columns depend only on the item type, not on instance state. Each
    /// column's parameters sit in their own run of sequence numbers.
    /// </summary>
    static void BuildColumns(RenderTreeBuilder columns)
    {
        columns.OpenComponent<PropertyColumn<PersonPaymentListItem, int?>>(19);
        columns.AddComponentParameter(20, "Property", (Expression<Func<PersonPaymentListItem, int?>>)(x => x.PaymentNumber));
        columns.AddComponentParameter(21, "Title", "Payment #");
        columns.CloseComponent();

        columns.OpenComponent<PropertyColumn<PersonPaymentListItem, DateTimeOffset?>>(23);
        columns.AddComponentParameter(24, "Property", (Expression<Func<PersonPaymentListItem, DateTimeOffset?>>)(x => x.CreatedOn));
        columns.AddComponentParameter(25, "Title", "Payment Date");
        columns.AddComponentParameter(26, "Format", "MMM d, yyyy");
        columns.CloseComponent();

        columns.OpenComponent<PropertyColumn<PersonPaymentListItem, string>>(28);
        columns.AddComponentParameter(29, "Property", (Expression<Func<PersonPaymentListItem, string>>)(x => x.PaymentStatus));
        columns.AddComponentParameter(30, "Title", "Status");
        columns.CloseComponent();

        columns.OpenComponent<PropertyColumn<PersonPaymentListItem, string>>(32);
        columns.AddComponentParameter(33, "Property", (Expression<Func<PersonPaymentListItem, string>>)(x => x.Payer));
        columns.AddComponentParameter(34, "Title", "Payer");
        columns.CloseComponent();

        columns.OpenComponent<PropertyColumn<PersonPaymentListItem, DateOnly?>>(36);
        columns.AddComponentParameter(37, "Property", (Expression<Func<PersonPaymentListItem, DateOnly?>>)(x => x.PayPeriod));
        columns.AddComponentParameter(38, "Title", "Pay Period");
        // The format applies to the DateOnly? pay period, showing only month and year.
        columns.AddComponentParameter(39, "Format", "MMM yyyy");
        columns.CloseComponent();

        // Start values step by five because AddCurrencyColumn uses start through start+3. For
        // example, 41 uses 41 to 44 and 46 uses 46 to 49, so no range overlaps another or the Pay
        // Period block at 36 to 39.
        AddCurrencyColumn(columns, 41, x => x.UnionDues, "Union Dues");
        AddCurrencyColumn(columns, 46, x => x.DeathAssessments, "DAs");
        AddCurrencyColumn(columns, 51, x => x.WorkingDues, "Working Dues");
        AddCurrencyColumn(columns, 56, x => x.InitiationFees, "Initiation Fees");
        AddCurrencyColumn(columns, 61, x => x.OtherFees, "Other Fees");
        AddCurrencyColumn(columns, 66, x => x.Total, "Total");
    }

    /// <summary>
    /// Opens a decimal? PropertyColumn at sequence and sets Property, Title and Format at
    /// sequence+1 through sequence+3. Callers must pass starts at least four apart that stay the
    /// same between renders.
    /// </summary>
    static void AddCurrencyColumn(RenderTreeBuilder columns, int sequence, Expression<Func<PersonPaymentListItem, decimal?>> property, string title)
    {
        columns.OpenComponent<PropertyColumn<PersonPaymentListItem, decimal?>>(sequence);
        columns.AddComponentParameter(sequence + 1, "Property", property);
        columns.AddComponentParameter(sequence + 2, "Title", title);
        // "C" uses the current culture's currency format, so 1234.5 renders as $1,234.50 under
        // en-US.
        columns.AddComponentParameter(sequence + 3, "Format", "C");
        columns.CloseComponent();
    }
}
