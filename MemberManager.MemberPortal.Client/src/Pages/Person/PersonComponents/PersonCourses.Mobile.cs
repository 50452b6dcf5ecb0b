/*
 * Renders the same course data as the desktop view, laid out as stacked cards. BuildRenderTree
 * emits one grid with three titled sections: job-ready tickets, other tickets, and submitted
 * tickets. Each section shows one card per item, or a single "no records" card when the list is
 * empty. The card builders are composed from small static helpers, and each helper opens exactly
 * one component at a caller-given sequence number and uses the next few numbers for its
 * parameters. Callers therefore space their sequence arguments so ranges never overlap.
 * Submitted-ticket cards also show a review status and edit and delete buttons that hand the item
 * to the OnEdit and OnDelete callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Common;
using MemberManager.Data.DataContracts.Person;
using MemberManager.Data.DataContracts.Web;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Person.PersonComponents;

public class PersonCoursesMobileView : PersonCourseViewBase
{
    /// <summary>
    /// Dates are formatted with the current culture, matching the format the desktop search
    /// compares against.
    /// </summary>
    private const string DateFormat = "MMM d, yyyy";

    /// <summary>
    /// One static fragment is shared by every empty section; its text is added as raw markup so the
    /// strong tag renders as bold.
    /// </summary>
    private static readonly RenderFragment NoRecordsContent = builder =>
    {
        builder.OpenComponent<MudText>(0);
        builder.AddComponentParameter(1, "Typo", Typo.body1);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddMarkupContent(0, "<strong>No records to display.</strong>")));
        builder.CloseComponent();
    };

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudGrid>(0);
        builder.AddComponentParameter(1, "Spacing", 2);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(gridBuilder =>
        {
            // AddSection uses its sequence plus the next two, so 3, 6 and 9 give the ranges 3–5,
            // 6–8 and 9–11 without overlap.
            AddSection(gridBuilder, 3, "My Job Ready Tickets", JobReadyCourses, PersonCourseCard);
            AddSection(gridBuilder, 6, "My Other Tickets", OtherPersonCourses, PersonCourseCard);
            AddSection(gridBuilder, 9, "My Submitted Tickets", AllPendingPersonCourses, PendingPersonCourseCard);
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Lays out two columns that take full width on extra-small screens and half width (sm 6) from
    /// small screens up. Field sequences step by 5 because AddItem uses its sequence through
    /// sequence+4.
    /// </summary>
    private RenderFragment PersonCourseCard(PersonCourseDto personCourse) => builder =>
    {
        AddGrid(builder, 0, gridBuilder =>
        {
            AddItem(gridBuilder, 0, 6, null, columnBuilder => AddGrid(columnBuilder, 0, fieldsBuilder =>
            {
                AddField(fieldsBuilder, 0, "Course", LookupsExtensions.GetCourseName(Courses, personCourse.CourseId));
                AddField(fieldsBuilder, 5, "Ticket Issued", FormatDate(personCourse.TicketIssuedDate));
                AddField(fieldsBuilder, 10, "Ticket #", personCourse.TicketNumber);
            }));
            AddItem(gridBuilder, 5, 6, null, columnBuilder => AddGrid(columnBuilder, 0, fieldsBuilder =>
            {
                AddField(fieldsBuilder, 0, "Course Provider", personCourse.IsOtherCourseProvider
                    ? personCourse.OtherCourseProviderCompanyName
                    : CompanyLookupExtensions.GetCompanyName(CourseProviders, personCourse.CourseProviderCompanyId));
                AddField(fieldsBuilder, 5, "Ticket Expires", FormatDate(personCourse.TicketExpiryDate));
                // The reimbursed icon is placed after AddLabel's 0–2 range; with HideIconForFalse,
                // a false value shows only the label.
                AddItem(fieldsBuilder, 10, null, null, itemBuilder =>
                {
                    AddLabel(itemBuilder, 0, "Reimbursed");
                    itemBuilder.OpenComponent<BooleanIconDisplay>(3);
                    itemBuilder.AddComponentParameter(4, "Value", personCourse.HasReimbursement);
                    itemBuilder.AddComponentParameter(5, "HideIconForFalse", true);
                    itemBuilder.CloseComponent();
                });
                // The document fetcher receives both the loaded document and its id.
                AddItem(fieldsBuilder, 15, null, "pt-4", itemBuilder => AddStoredDocument(itemBuilder, 0, personCourse.StoredDocument, personCourse.StoredDocumentId));
            }));
        });
    };

    /// <summary>
    /// Status takes a full-width row above two sm 6 columns. Ticket number and issue date sit side
    /// by side inside the first column, and rejection comments span its full width.
    /// </summary>
    private RenderFragment PendingPersonCourseCard(MemberUploadedPersonCourseDto pendingPersonCourse) => builder =>
    {
        AddGrid(builder, 0, gridBuilder =>
        {
            AddItem(gridBuilder, 0, null, null, itemBuilder =>
            {
                AddLabel(itemBuilder, 0, "Status");
                // The two branches start at 3 and 10 so their seven-number ranges (3–9 and 10–16)
                // stay distinct even though only one is emitted.
                if (pendingPersonCourse.IsRejected)
                    AddStatusAlert(itemBuilder, 3, Severity.Error, Colors.Red.Lighten5, "Rejected");
                else
                    AddStatusAlert(itemBuilder, 10, Severity.Info, Colors.Blue.Lighten5, "Under Review");
            });
            AddItem(gridBuilder, 5, 6, null, columnBuilder => AddGrid(columnBuilder, 0, fieldsBuilder =>
            {
                AddField(fieldsBuilder, 0, "Course", LookupsExtensions.GetCourseName(Courses, pendingPersonCourse.CourseId));
                AddField(fieldsBuilder, 5, "Ticket #", pendingPersonCourse.TicketNumber, 6);
                AddField(fieldsBuilder, 10, "Ticket Issued", FormatDate(pendingPersonCourse.TicketIssuedDate), 6);
                // The rejection comment and rejection date fields depend on RejectedOn having a
                // value, not on the IsRejected flag that picks the status alert.
                if (pendingPersonCourse.RejectedOn.HasValue)
                    AddField(fieldsBuilder, 15, "Rejection Comments", pendingPersonCourse.RejectionComments, 12);
            }));
            AddItem(gridBuilder, 10, 6, null, columnBuilder => AddGrid(columnBuilder, 0, fieldsBuilder =>
            {
                AddField(fieldsBuilder, 0, "Course Provider", pendingPersonCourse.IsOtherCourseProvider
                    ? pendingPersonCourse.OtherCourseProviderCompanyName
                    : CompanyLookupExtensions.GetCompanyName(CourseProviders, pendingPersonCourse.CourseProviderCompanyId));
                AddField(fieldsBuilder, 5, "Submitted Date", MemberUploadedPersonCourseExtensions.GetFormattedSubmittedDate(pendingPersonCourse));
                AddField(fieldsBuilder, 10, "Ticket Expires", FormatDate(pendingPersonCourse.TicketExpiryDate));
                if (pendingPersonCourse.RejectedOn.HasValue)
                    AddField(fieldsBuilder, 15, "Rejection Date", FormatDate(pendingPersonCourse.RejectedOn));
                AddItem(fieldsBuilder, 20, null, null, itemBuilder =>
                {
                    itemBuilder.OpenComponent<MudStack>(0);
                    itemBuilder.AddComponentParameter(1, "Row", true);
                    itemBuilder.AddComponentParameter(2, "Spacing", 1);
                    itemBuilder.AddAttribute(3, "ChildContent", (RenderFragment)(stackBuilder =>
                    {
                        AddStoredDocument(stackBuilder, 0, pendingPersonCourse.StoredDocument, pendingPersonCourse.StoredDocumentId);
                        // Sequences 0, 3 and 12 leave room for the document's 0–2 range and the
                        // buttons' 3–9 and 12–18 ranges; each lambda captures this card's item for
                        // the callback.
                        AddIconButton(stackBuilder, 3, Color.Primary, Icons.Material.Filled.Edit, () => OnEdit.InvokeAsync(pendingPersonCourse));
                        AddIconButton(stackBuilder, 12, Color.Error, Icons.Material.Filled.DeleteForever, () => OnDelete.InvokeAsync(pendingPersonCourse));
                    }));
                    itemBuilder.CloseComponent();
                });
            }));
        });
    };

    /// <summary>
    /// Emits a full-width item holding an h5 title and then the cards. The items are enumerated
    /// once by Any and again by foreach, so a lazily built sequence runs twice.
    /// </summary>
    private static void AddSection<TItem>(RenderTreeBuilder builder, int sequence, string title, IEnumerable<TItem> items, Func<TItem, RenderFragment> cardContent)
    {
        builder.OpenComponent<MudItem>(sequence);
        builder.AddComponentParameter(sequence + 1, "xs", 12);
        builder.AddAttribute(sequence + 2, "ChildContent", (RenderFragment)(itemBuilder =>
        {
            itemBuilder.OpenComponent<MudText>(0);
            itemBuilder.AddComponentParameter(1, "Typo", Typo.h5);
            itemBuilder.AddAttribute(2, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(0, title)));
            itemBuilder.CloseComponent();

            // Every card in the loop reuses sequence 3 (range 3–6), which Blazor allows for
            // repeated loop content, while the empty-list card uses 7 so its range 7–10 differs.
            if (items.Any())
            {
                foreach (var item in items)
                    AddCard(itemBuilder, 3, cardContent(item));
            }
            else
            {
                AddCard(itemBuilder, 7, NoRecordsContent);
            }
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Takes sequence through sequence+3 and wraps the given fragment in MudCardContent, with
    /// elevation 3 and a top margin between cards.
    /// </summary>
    private static void AddCard(RenderTreeBuilder builder, int sequence, RenderFragment content)
    {
        builder.OpenComponent<MudCard>(sequence);
        builder.AddComponentParameter(sequence + 1, "Elevation", 3);
        builder.AddComponentParameter(sequence + 2, "Class", "mt-2");
        builder.AddAttribute(sequence + 3, "ChildContent", (RenderFragment)(cardBuilder =>
        {
            cardBuilder.OpenComponent<MudCardContent>(0);
            cardBuilder.AddAttribute(1, "ChildContent", content);
            cardBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private static void AddGrid(RenderTreeBuilder builder, int sequence, RenderFragment content)
    {
        builder.OpenComponent<MudGrid>(sequence);
        builder.AddComponentParameter(sequence + 1, "Spacing", 1);
        builder.AddAttribute(sequence + 2, "ChildContent", content);
        builder.CloseComponent();
    }

    /// <summary>
    /// Always sets xs to 12 and sets sm only when given, so a null sm keeps the item full width at
    /// every size. A null itemClass adds no Class parameter. The content fragment always takes
    /// sequence+4, whichever optional parameters are skipped.
    /// </summary>
    private static void AddItem(RenderTreeBuilder builder, int sequence, int? sm, string itemClass, RenderFragment content)
    {
        builder.OpenComponent<MudItem>(sequence);
        builder.AddComponentParameter(sequence + 1, "xs", 12);
        if (sm.HasValue)
            builder.AddComponentParameter(sequence + 2, "sm", sm.Value);
        if (itemClass != null)
            builder.AddComponentParameter(sequence + 3, "Class", itemClass);
        builder.AddAttribute(sequence + 4, "ChildContent", content);
        builder.CloseComponent();
    }

    /// <summary>
    /// A bold label above a NullableTextDisplay of the text; sm passes straight to AddItem, so
    /// omitting it keeps the field full width.
    /// </summary>
    private static void AddField(RenderTreeBuilder builder, int sequence, string label, string text, int? sm = null)
    {
        AddItem(builder, sequence, sm, null, itemBuilder =>
        {
            AddLabel(itemBuilder, 0, label);
            itemBuilder.OpenComponent<NullableTextDisplay>(3);
            itemBuilder.AddComponentParameter(4, "Text", text);
            itemBuilder.AddComponentParameter(5, "Typo", Typo.body1);
            itemBuilder.CloseComponent();
        });
    }

    /// <summary>
    /// The label is inserted into the markup string unencoded and wrapped in strong tags; it uses
    /// sequence through sequence+2.
    /// </summary>
    private static void AddLabel(RenderTreeBuilder builder, int sequence, string label)
    {
        builder.OpenComponent<MudText>(sequence);
        builder.AddComponentParameter(sequence + 1, "Typo", Typo.body1);
        builder.AddAttribute(sequence + 2, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddMarkupContent(0, $"<strong>{label}</strong>")));
        builder.CloseComponent();
    }

    /// <summary>
    /// The background string is appended to an inline style as the alert's fill; the alert uses
    /// sequence through sequence+6.
    /// </summary>
    private static void AddStatusAlert(RenderTreeBuilder builder, int sequence, Severity severity, string background, string status)
    {
        builder.OpenComponent<MudAlert>(sequence);
        builder.AddComponentParameter(sequence + 1, "Severity", severity);
        builder.AddComponentParameter(sequence + 2, "Variant", Variant.Outlined);
        builder.AddComponentParameter(sequence + 3, "Dense", true);
        builder.AddComponentParameter(sequence + 4, "ContentAlignment", HorizontalAlignment.Center);
        builder.AddComponentParameter(sequence + 5, "Style", "background: " + background);
        builder.AddAttribute(sequence + 6, "ChildContent", (RenderFragment)(alertBuilder => alertBuilder.AddContent(0, status)));
        builder.CloseComponent();
    }

    private static void AddStoredDocument(RenderTreeBuilder builder, int sequence, StoredDocumentDto storedDocument, Guid? storedDocumentId)
    {
        builder.OpenComponent<StoredDocumentFetcher>(sequence);
        builder.AddComponentParameter(sequence + 1, "StoredDocument", storedDocument);
        builder.AddComponentParameter(sequence + 2, "StoredDocumentId", storedDocumentId);
        builder.CloseComponent();
    }

    /// <summary>
    /// Not static, because the click callback is created with this component as receiver, which
    /// makes Blazor re-render it after the handler's task completes. ButtonType.Button keeps a
    /// click from submitting any surrounding form.
    /// </summary>
    private void AddIconButton(RenderTreeBuilder builder, int sequence, Color color, string icon, Func<Task> onClick)
    {
        builder.OpenComponent<MudIconButton>(sequence);
        builder.AddComponentParameter(sequence + 1, "Color", color);
        builder.AddComponentParameter(sequence + 2, "ButtonType", ButtonType.Button);
        builder.AddComponentParameter(sequence + 3, "Icon", icon);
        builder.AddComponentParameter(sequence + 4, "Size", Size.Small);
        builder.AddComponentParameter(sequence + 5, "Variant", Variant.Filled);
        builder.AddComponentParameter(sequence + 6, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
        builder.CloseComponent();
    }

    /// <summary>
    /// A null date stays null instead of becoming text, and is passed on to NullableTextDisplay
    /// unchanged.
    /// </summary>
    private static string FormatDate(DateTimeOffset? date) => date?.ToString(DateFormat);
}
