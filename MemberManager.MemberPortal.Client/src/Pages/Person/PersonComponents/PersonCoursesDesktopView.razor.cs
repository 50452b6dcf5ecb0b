/*
 * Shows a member's course tickets on desktop in three data grids. The first two bind
 * PersonCourseDto collections and show the same columns. The third binds
 * MemberUploadedPersonCourseDto rows and adds status, submission and rejection columns plus edit
 * and delete buttons. Each grid pairs its own search string, updated from a toolbar field, with
 * its own QuickFilter delegate, while IsLoading is read by all three. Course and provider names
 * are resolved per row through the Courses and CourseProviders lookups, and clicks in the third
 * grid are passed outward through OnEdit and OnDelete with the clicked record.
 */
using MemberManager.Data.DataContracts.Person;
using MemberManager.Data.DataContracts.Web;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Blazor.Shared.Components.DisplayComponents;

namespace MemberManager.MemberPortal.Client.Pages.Person.PersonComponents
{
    public partial class PersonCoursesDesktopView : PersonCourseViewBase
    {
        /// <summary>
        /// Draws the member's tickets as three stacked grids: job-ready tickets, other tickets,
        /// then the member's own submissions. Every frame carries a fixed sequence number, and
        /// Blazor's diff matches frames between renders by that number. The numbers must stay
        /// unique and constant literals, never computed or reused, or rows and components get
        /// mismatched on re-render.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // The outer stack spaces the three grids apart vertically.
            __builder.OpenComponent<global::MudBlazor.MudStack>(0);
            // Spacing is a MudBlazor spacing step, not a pixel count, so 3 sets a theme-scaled gap
            // between the grids rather than a 3px gap.
            __builder.AddComponentParameter(1, "Spacing", 3);
            // The child content is a lambda, so its body runs again on every render of this
            // component, and each grid below is rebuilt from whatever JobReadyCourses,
            // OtherPersonCourses, AllPendingPersonCourses and IsLoading hold at that moment.
            __builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                // The grid's type argument fixes the item type for Items, QuickFilter and every
                // column in this grid, so each column below must also be typed on PersonCourseDto
                // or the parameters will not bind.
                __builder2.OpenComponent<global::MudBlazor.MudDataGrid<global::MemberManager.Data.DataContracts.Person.PersonCourseDto>>(3);
                // The grid shows NoRecordsContent when this collection holds no items.
                __builder2.AddComponentParameter(4, "Items", JobReadyCourses);
                // Elevation, Bordered, Hover, Dense, Striped and FixedHeader only change how the
                // grid looks. FixedHeader keeps the column titles visible while the body scrolls,
                // and the same values are repeated on the other two grids so the three look alike.
                __builder2.AddComponentParameter(5, "Elevation", 3);
                // All three grids read the same IsLoading flag, so they show the loading
                // placeholder together and leave it together. One grid cannot be loading while
                // another shows data.
                __builder2.AddComponentParameter(6, "Loading", IsLoading);
                __builder2.AddComponentParameter(7, "Bordered", true);
                __builder2.AddComponentParameter(8, "Hover", true);
                __builder2.AddComponentParameter(9, "Dense", true);
                __builder2.AddComponentParameter(10, "Striped", true);
                __builder2.AddComponentParameter(11, "Filterable", false);
                __builder2.AddComponentParameter(12, "FixedHeader", true);
                // Sorting and column filters are turned off, so rows appear in the order of the
                // collection the base class supplies, narrowed by the toolbar's search box.
                __builder2.AddComponentParameter(13, "SortMode", SortMode.None);
                // QuickFilter is a predicate the grid runs against each item, and rows for which
                // it returns false are hidden. The method group is cast to Func<PersonCourseDto,
                // bool> so the value has the exact delegate type the parameter declares.
                __builder2.AddComponentParameter(300, "QuickFilter", (System.Func<PersonCourseDto, bool>)PersonCourseSearchFunc);
                // While Loading is true the grid shows this placeholder in place of its rows. The
                // placeholder takes no parameters here, so all three grids show an identical
                // placeholder.
                __builder2.AddAttribute(14, "LoadingContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<global::MemberManager.Blazor.Shared.Components.DisplayComponents.GridDataLoadingPlaceholder>(15);
                    __builder3.CloseComponent();
                }
                ));
                // The newlines and spaces around the message are part of the markup string.
                // Browsers collapse that whitespace, so the cell reads as the single sentence.
                __builder2.AddAttribute(16, "NoRecordsContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.AddMarkupContent(17, "\r\n            No records to display.\r\n        ");
                }
                ));
                // The toolbar holds the grid title and its search box.
                __builder2.AddAttribute(18, "ToolBarContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    // A MudGrid lays out the toolbar. The title sits inside a MudItem, and the
                    // search field is added after that item as a second child of the same MudGrid.
                    __builder3.OpenComponent<global::MudBlazor.MudGrid>(19);
                    __builder3.AddAttribute(20, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<global::MudBlazor.MudItem>(21);
                        __builder4.AddAttribute(22, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            __builder5.OpenComponent<global::MudBlazor.MudText>(23);
                            // Typo.h5 gives the title a heading style, and the same style is used
                            // for the titles of the other two grids.
                            __builder5.AddComponentParameter(24, "Typo", Typo.h5);
                            __builder5.AddAttribute(25, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                                __builder6.AddContent(26, "My Job Ready Tickets");
                            }
                            ));
                            __builder5.CloseComponent();
                        }
                        ));
                        __builder4.CloseComponent();
                        // SearchField receives the current PersonCourseSearchString and a setter
                        // lambda. Text typed into the field is written back into
                        // PersonCourseSearchString, a property used only by this grid, so the
                        // other two grids keep their own search text.
                        __builder4.AddContent(301, SearchField(PersonCourseSearchString, value => PersonCourseSearchString = value));
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                // ColGroup supplies the table's col elements, which HTML matches to columns by
                // position. Seven are listed here for the seven columns below, so adding or
                // removing a column means editing this list too, or the 55px width lands on the
                // wrong column.
                __builder2.AddAttribute(27, "ColGroup", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    // The last column holds only the document link, so it is pinned at 55px and
                    // the other columns share the rest of the width.
                    __builder3.AddMarkupContent(28, "<col>\r\n            <col>\r\n            <col>\r\n            <col>\r\n            <col>\r\n            <col>\r\n                                            \r\n            <col style=\"width: 55px;\">");
                }
                ));
                // Columns are declared in display order, and that order must match the col list
                // above so the last entry stays the document column.
                __builder2.AddAttribute(29, "Columns", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    // Each row's course name is looked up by CourseId on every render. An id with
                    // no matching name shows blank because NullText is empty.
                    __builder3.OpenComponent<TemplateColumn<PersonCourseDto>>(30);
                    // A TemplateColumn renders each cell through its CellTemplate. The template
                    // receives a CellContext whose Item is that row's PersonCourseDto.
                    __builder3.AddComponentParameter(31, "Title", "Course");
                    __builder3.AddAttribute(32, "CellTemplate", (RenderFragment<CellContext<PersonCourseDto>>)(context =>
                    {
                        return __builder4 =>
                        {
                            __builder4.OpenComponent<NullableTextDisplay>(33);
                            __builder4.AddComponentParameter(34, "Text", Courses.GetCourseName(context.Item.CourseId));
                            // Typo.inherit makes the text take its font from the surrounding cell,
                            // so it keeps the grid's dense body style instead of a separate
                            // typography default.
                            __builder4.AddComponentParameter(35, "Typo", Typo.inherit);
                            __builder4.AddComponentParameter(36, "NullText", string.Empty);
                            __builder4.CloseComponent();
                        };
                    }));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(37, "\r\n            ");
                    __builder3.OpenComponent<TemplateColumn<PersonCourseDto>>(38);
                    __builder3.AddComponentParameter(39, "Title", "Course Provider");
                    __builder3.AddAttribute(40, "CellTemplate", (RenderFragment<CellContext<PersonCourseDto>>)(context =>
                    {
                        return __builder4 =>
                        {
                            // A provider entered as free text is shown by that text. Otherwise the
                            // name comes from the company id. Only one of the two sources is used
                            // for any row.
                            if(context.Item.IsOtherCourseProvider)
                            {
                                __builder4.OpenComponent<NullableTextDisplay>(41);
                                // The free-text provider name is passed as it is stored. When that
                                // name is null, the cell falls back to the empty NullText.
                                __builder4.AddComponentParameter(42, "Text", context.Item.OtherCourseProviderCompanyName);
                                __builder4.AddComponentParameter(43, "Typo", Typo.inherit);
                                __builder4.AddComponentParameter(44, "NullText", string.Empty);
                                __builder4.CloseComponent();
                            }
                            else
                            {
                                __builder4.OpenComponent<NullableTextDisplay>(45);
                                // The company name is looked up from CourseProviderCompanyId on
                                // every render. If GetCompanyName returns null for an id, the cell
                                // shows blank through NullText rather than an error or a
                                // placeholder.
                                __builder4.AddComponentParameter(46, "Text", CourseProviders.GetCompanyName(context.Item.CourseProviderCompanyId));
                                __builder4.AddComponentParameter(47, "Typo", Typo.inherit);
                                __builder4.AddComponentParameter(48, "NullText", string.Empty);
                                __builder4.CloseComponent();
                            }
                        };
                    }));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(49, "\r\n            ");
                    // A property column binds straight to TicketNumber, so the cell shows the raw
                    // string with no formatting.
                    __builder3.OpenComponent<PropertyColumn<PersonCourseDto, string>>(50);
                    __builder3.AddComponentParameter(51, "Title", "Ticket #");
                    // The expression lets the grid read TicketNumber from each row and fixes the
                    // column's value type. The second type argument of PropertyColumn must
                    // therefore match the property's type, which is string.
                    __builder3.AddComponentParameter(52, "Property", (System.Linq.Expressions.Expression<System.Func<PersonCourseDto, string>>)(x => x.TicketNumber));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(53, "\r\n            ");
                    __builder3.OpenComponent<TemplateColumn<PersonCourseDto>>(54);
                    // The issued and expired dates use the same date pattern, so the two columns
                    // read alike and line up visually.
                    __builder3.AddComponentParameter(55, "Title", "Ticket Issued");
                    __builder3.AddAttribute(56, "CellTemplate", (RenderFragment<CellContext<PersonCourseDto>>)(context =>
                    {
                        return __builder4 =>
                        {
                            __builder4.OpenComponent<NullableTextDisplay>(57);
                            // "MMM d, yyyy" gives an abbreviated month name, the day without a
                            // leading zero and a four-digit year, such as "Mar 5, 2024". The month
                            // name follows the current culture. A missing date makes ?. yield
                            // null, and the cell then falls back to the empty NullText.
                            __builder4.AddComponentParameter(58, "Text", context.Item.TicketIssuedDate?.ToString("MMM d, yyyy"));
                            __builder4.AddComponentParameter(59, "Typo", Typo.inherit);
                            __builder4.AddComponentParameter(60, "NullText", string.Empty);
                            __builder4.CloseComponent();
                        };
                    }));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(61, "\r\n            ");
                    __builder3.OpenComponent<TemplateColumn<PersonCourseDto>>(62);
                    __builder3.AddComponentParameter(63, "Title", "Ticket Expired");
                    __builder3.AddAttribute(64, "CellTemplate", (RenderFragment<CellContext<PersonCourseDto>>)(context =>
                    {
                        return __builder4 =>
                        {
                            __builder4.OpenComponent<NullableTextDisplay>(65);
                            // The expiry date is formatted the same way as the issued date. The
                            // column formats the value without comparing it with the current day,
                            // so a past expiry is styled the same as a future one.
                            __builder4.AddComponentParameter(66, "Text", context.Item.TicketExpiryDate?.ToString("MMM d, yyyy"));
                            __builder4.AddComponentParameter(67, "Typo", Typo.inherit);
                            __builder4.AddComponentParameter(68, "NullText", string.Empty);
                            __builder4.CloseComponent();
                        };
                    }));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(69, "\r\n            ");
                    __builder3.OpenComponent<TemplateColumn<PersonCourseDto>>(70);
                    // Reimbursement is shown as an icon, not text, so this column stays narrow.
                    __builder3.AddComponentParameter(71, "Title", "Reimbursed");
                    __builder3.AddAttribute(72, "CellTemplate", (RenderFragment<CellContext<PersonCourseDto>>)(context =>
                    {
                        return __builder4 =>
                        {
                            __builder4.OpenComponent<BooleanIconDisplay>(73);
                            // The cast is needed because the display takes a nullable bool. With
                            // HideIconForFalse set, only reimbursed tickets show an icon, and a
                            // false value leaves the cell visually empty.
                            __builder4.AddComponentParameter(74, "Value", (bool?)context.Item.HasReimbursement);
                            __builder4.AddComponentParameter(75, "HideIconForFalse", true);
                            __builder4.AddComponentParameter(76, "NullText", string.Empty);
                            __builder4.CloseComponent();
                        };
                    }));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(77, "\r\n            ");
                    __builder3.OpenComponent<TemplateColumn<PersonCourseDto>>(78);
                    // This column has no Title, so its header cell is empty. Its cells hold only
                    // the document fetcher, and the 55px col entry sizes it.
                    __builder3.AddAttribute(79, "CellTemplate", (RenderFragment<CellContext<PersonCourseDto>>)(context =>
                    {
                        return __builder4 =>
                        {
                            // The fetcher receives both the loaded document and its id, so it has
                            // the id to work with even when the document object itself is not
                            // present.
                            __builder4.OpenComponent<StoredDocumentFetcher>(80);
                            __builder4.AddComponentParameter(81, "StoredDocument", context.Item.StoredDocument);
                            __builder4.AddComponentParameter(82, "StoredDocumentId", context.Item.StoredDocumentId);
                            __builder4.CloseComponent();
                        };
                    }));
                    __builder3.CloseComponent();
                }
                ));
                // This closes the first grid's component frame. The markup frame that follows is
                // only whitespace between the grids inside the stack.
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(83, "\r\n\r\n    ");
                // The second grid repeats the first one's columns and settings but is bound to
                // OtherPersonCourses. Keep the two grids in step when changing either.
                __builder2.OpenComponent<global::MudBlazor.MudDataGrid<global::MemberManager.Data.DataContracts.Person.PersonCourseDto>>(84);
                // OtherPersonCourses feeds this grid. Nothing here removes duplicates, so a record
                // held in both this collection and JobReadyCourses would appear in both grids.
                __builder2.AddComponentParameter(85, "Items", OtherPersonCourses);
                __builder2.AddComponentParameter(86, "Elevation", 3);
                __builder2.AddComponentParameter(87, "Loading", IsLoading);
                __builder2.AddComponentParameter(88, "Bordered", true);
                __builder2.AddComponentParameter(89, "Hover", true);
                __builder2.AddComponentParameter(90, "Dense", true);
                __builder2.AddComponentParameter(91, "Striped", true);
                __builder2.AddComponentParameter(92, "Filterable", false);
                __builder2.AddComponentParameter(93, "FixedHeader", true);
                __builder2.AddComponentParameter(94, "SortMode", SortMode.None);
                // This grid uses its own predicate, OtherPersonCourseSearchFunc, so searching here
                // is separate from searching the job-ready grid.
                __builder2.AddComponentParameter(302, "QuickFilter", (System.Func<PersonCourseDto, bool>)OtherPersonCourseSearchFunc);
                __builder2.AddAttribute(95, "LoadingContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<global::MemberManager.Blazor.Shared.Components.DisplayComponents.GridDataLoadingPlaceholder>(96);
                    __builder3.CloseComponent();
                }
                ));
                __builder2.AddAttribute(97, "NoRecordsContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.AddMarkupContent(98, "\r\n            No records to display.\r\n        ");
                }
                ));
                // The toolbar title identifies the second grid, which otherwise looks the same as
                // the first.
                __builder2.AddAttribute(99, "ToolBarContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    // The toolbar layout matches the first grid's: a title item followed by a
                    // search field in one MudGrid.
                    __builder3.OpenComponent<global::MudBlazor.MudGrid>(100);
                    __builder3.AddAttribute(101, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<global::MudBlazor.MudItem>(102);
                        __builder4.AddAttribute(103, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            __builder5.OpenComponent<global::MudBlazor.MudText>(104);
                            __builder5.AddComponentParameter(105, "Typo", Typo.h5);
                            __builder5.AddAttribute(106, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                                __builder6.AddContent(107, "My Other Tickets");
                            }
                            ));
                            __builder5.CloseComponent();
                        }
                        ));
                        __builder4.CloseComponent();
                        // The setter writes only OtherPersonCourseSearchString. Typing here leaves
                        // the search text of the first and third grids untouched.
                        __builder4.AddContent(303, SearchField(OtherPersonCourseSearchString, value => OtherPersonCourseSearchString = value));
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.AddAttribute(108, "ColGroup", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    // Seven col elements again, with the last one fixed at 55px, matching the
                    // seven columns declared below in the same order as in the first grid.
                    __builder3.AddMarkupContent(109, "<col>\r\n            <col>\r\n            <col>\r\n            <col>\r\n            <col>\r\n            <col>\r\n                                \r\n            <col style=\"width: 55px;\">");
                }
                ));
                __builder2.AddAttribute(110, "Columns", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<TemplateColumn<PersonCourseDto>>(111);
                    __builder3.AddComponentParameter(112, "Title", "Course");
                    __builder3.AddAttribute(113, "CellTemplate", (RenderFragment<CellContext<PersonCourseDto>>)(context =>
                    {
                        return __builder4 =>
                        {
                            __builder4.OpenComponent<NullableTextDisplay>(114);
                            // Course names go through the same Courses lookup in all three grids,
                            // so a change to GetCourseName affects every grid at once.
                            __builder4.AddComponentParameter(115, "Text", Courses.GetCourseName(context.Item.CourseId));
                            __builder4.AddComponentParameter(116, "Typo", Typo.inherit);
                            __builder4.AddComponentParameter(117, "NullText", string.Empty);
                            __builder4.CloseComponent();
                        };
                    }));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(118, "\r\n            ");
                    // The provider rule is the same as in the first grid: free-text name when
                    // IsOtherCourseProvider is set, otherwise a lookup by company id.
                    __builder3.OpenComponent<TemplateColumn<PersonCourseDto>>(119);
                    __builder3.AddComponentParameter(120, "Title", "Course Provider");
                    __builder3.AddAttribute(121, "CellTemplate", (RenderFragment<CellContext<PersonCourseDto>>)(context =>
                    {
                        return __builder4 =>
                        {
                            // Only one provider source is read per row: the free-text name when
                            // IsOtherCourseProvider is set, and the company-id lookup when it is
                            // not.
                            if(context.Item.IsOtherCourseProvider)
                            {
                                __builder4.OpenComponent<NullableTextDisplay>(122);
                                __builder4.AddComponentParameter(123, "Text", context.Item.OtherCourseProviderCompanyName);
                                __builder4.AddComponentParameter(124, "Typo", Typo.inherit);
                                __builder4.AddComponentParameter(125, "NullText", string.Empty);
                                __builder4.CloseComponent();
                            }
                            else
                            {
                                __builder4.OpenComponent<NullableTextDisplay>(126);
                                __builder4.AddComponentParameter(127, "Text", CourseProviders.GetCompanyName(context.Item.CourseProviderCompanyId));
                                __builder4.AddComponentParameter(128, "Typo", Typo.inherit);
                                __builder4.AddComponentParameter(129, "NullText", string.Empty);
                                __builder4.CloseComponent();
                            }
                        };
                    }));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(130, "\r\n            ");
                    __builder3.OpenComponent<PropertyColumn<PersonCourseDto, string>>(131);
                    __builder3.AddComponentParameter(132, "Title", "Ticket #");
                    // TicketNumber is bound directly, as in the first grid, so the ticket number
                    // is shown with no formatting.
                    __builder3.AddComponentParameter(133, "Property", (System.Linq.Expressions.Expression<System.Func<PersonCourseDto, string>>)(x => x.TicketNumber));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(134, "\r\n            ");
                    __builder3.OpenComponent<TemplateColumn<PersonCourseDto>>(135);
                    __builder3.AddComponentParameter(136, "Title", "Ticket Issued");
                    __builder3.AddAttribute(137, "CellTemplate", (RenderFragment<CellContext<PersonCourseDto>>)(context =>
                    {
                        return __builder4 =>
                        {
                            __builder4.OpenComponent<NullableTextDisplay>(138);
                            // The issued date uses the same "MMM d, yyyy" pattern as the first
                            // grid, so identical dates look the same in both grids.
                            __builder4.AddComponentParameter(139, "Text", context.Item.TicketIssuedDate?.ToString("MMM d, yyyy"));
                            __builder4.AddComponentParameter(140, "Typo", Typo.inherit);
                            __builder4.AddComponentParameter(141, "NullText", string.Empty);
                            __builder4.CloseComponent();
                        };
                    }));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(142, "\r\n            ");
                    __builder3.OpenComponent<TemplateColumn<PersonCourseDto>>(143);
                    __builder3.AddComponentParameter(144, "Title", "Ticket Expired");
                    __builder3.AddAttribute(145, "CellTemplate", (RenderFragment<CellContext<PersonCourseDto>>)(context =>
                    {
                        return __builder4 =>
                        {
                            __builder4.OpenComponent<NullableTextDisplay>(146);
                            __builder4.AddComponentParameter(147, "Text", context.Item.TicketExpiryDate?.ToString("MMM d, yyyy"));
                            __builder4.AddComponentParameter(148, "Typo", Typo.inherit);
                            __builder4.AddComponentParameter(149, "NullText", string.Empty);
                            __builder4.CloseComponent();
                        };
                    }));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(150, "\r\n            ");
                    __builder3.OpenComponent<TemplateColumn<PersonCourseDto>>(151);
                    __builder3.AddComponentParameter(152, "Title", "Reimbursed");
                    __builder3.AddAttribute(153, "CellTemplate", (RenderFragment<CellContext<PersonCourseDto>>)(context =>
                    {
                        return __builder4 =>
                        {
                            __builder4.OpenComponent<BooleanIconDisplay>(154);
                            // The reimbursement icon follows the same rule as in the first grid:
                            // HideIconForFalse leaves non-reimbursed rows without an icon. No
                            // NullText is passed here, so that parameter keeps the display's own
                            // default.
                            __builder4.AddComponentParameter(155, "Value", (bool?)context.Item.HasReimbursement);
                            __builder4.AddComponentParameter(156, "HideIconForFalse", true);
                            __builder4.CloseComponent();
                        };
                    }));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(157, "\r\n            ");
                    __builder3.OpenComponent<TemplateColumn<PersonCourseDto>>(158);
                    __builder3.AddAttribute(159, "CellTemplate", (RenderFragment<CellContext<PersonCourseDto>>)(context =>
                    {
                        return __builder4 =>
                        {
                            // Like the first grid, the fetcher receives both the loaded document
                            // and its id for each row.
                            __builder4.OpenComponent<StoredDocumentFetcher>(160);
                            __builder4.AddComponentParameter(161, "StoredDocument", context.Item.StoredDocument);
                            __builder4.AddComponentParameter(162, "StoredDocumentId", context.Item.StoredDocumentId);
                            __builder4.CloseComponent();
                        };
                    }));
                    __builder3.CloseComponent();
                }
                ));
                // This closes the second grid. The whitespace markup after it separates it from
                // the submissions grid inside the stack.
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(163, "\r\n\r\n    ");
                // The third grid binds to member-uploaded records, which are a different type from
                // the stored courses above. It has status, submission and rejection columns and
                // per-row edit and delete actions.
                __builder2.OpenComponent<global::MudBlazor.MudDataGrid<global::MemberManager.Data.DataContracts.Web.MemberUploadedPersonCourseDto>>(164);
                // AllPendingPersonCourses supplies the rows. The Status column handles both
                // rejected and non-rejected records, so this collection can hold either kind.
                __builder2.AddComponentParameter(165, "Items", AllPendingPersonCourses);
                __builder2.AddComponentParameter(166, "Elevation", 3);
                __builder2.AddComponentParameter(167, "Loading", IsLoading);
                __builder2.AddComponentParameter(168, "Bordered", true);
                __builder2.AddComponentParameter(169, "Hover", true);
                __builder2.AddComponentParameter(170, "Dense", true);
                __builder2.AddComponentParameter(171, "Striped", true);
                __builder2.AddComponentParameter(172, "Filterable", false);
                __builder2.AddComponentParameter(173, "FixedHeader", true);
                __builder2.AddComponentParameter(174, "SortMode", SortMode.None);
                // This predicate is typed on MemberUploadedPersonCourseDto to match the grid. The
                // PersonCourseDto predicates above could not be passed here.
                __builder2.AddComponentParameter(304, "QuickFilter", (System.Func<MemberUploadedPersonCourseDto, bool>)PendingPersonCourseSearchFunc);
                __builder2.AddAttribute(175, "LoadingContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<global::MemberManager.Blazor.Shared.Components.DisplayComponents.GridDataLoadingPlaceholder>(176);
                    __builder3.CloseComponent();
                }
                ));
                __builder2.AddAttribute(177, "NoRecordsContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.AddMarkupContent(178, "\r\n            No records to display.\r\n        ");
                }
                ));
                __builder2.AddAttribute(179, "ToolBarContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<global::MudBlazor.MudGrid>(180);
                    __builder3.AddAttribute(181, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<global::MudBlazor.MudItem>(182);
                        __builder4.AddAttribute(183, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            __builder5.OpenComponent<global::MudBlazor.MudText>(184);
                            __builder5.AddComponentParameter(185, "Typo", Typo.h5);
                            __builder5.AddAttribute(186, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                                __builder6.AddContent(187, "My Submitted Tickets");
                            }
                            ));
                            __builder5.CloseComponent();
                        }
                        ));
                        __builder4.CloseComponent();
                        // PendingPersonCourseSearchString is this grid's own search text. The
                        // setter updates only it, so the first two grids are not narrowed by
                        // typing here.
                        __builder4.AddContent(305, SearchField(PendingPersonCourseSearchString, value => PendingPersonCourseSearchString = value));
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.AddAttribute(188, "ColGroup", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    // The final column is widened to 135px to fit the document link and two icon
                    // buttons on one row.
                    __builder3.AddMarkupContent(189, "<col>\r\n            <col>\r\n            <col>\r\n            <col>\r\n            <col>\r\n            <col>\r\n            <col>\r\n            <col style=\"width: 135px\">");
                }
                ));
                // Eight columns are declared below to match the eight col elements above. The
                // action column comes last so that it gets the 135px width.
                __builder2.AddAttribute(190, "Columns", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<TemplateColumn<MemberUploadedPersonCourseDto>>(191);
                    __builder3.AddComponentParameter(192, "Title", "Course");
                    __builder3.AddAttribute(193, "CellTemplate", (RenderFragment<CellContext<MemberUploadedPersonCourseDto>>)(context =>
                    {
                        return __builder4 =>
                        {
                            __builder4.OpenComponent<NullableTextDisplay>(194);
                            // The course id comes from the uploaded record, and the name is
                            // resolved through the same Courses lookup the stored tickets use.
                            __builder4.AddComponentParameter(195, "Text", Courses.GetCourseName(context.Item.CourseId));
                            __builder4.AddComponentParameter(196, "Typo", Typo.inherit);
                            __builder4.AddComponentParameter(197, "NullText", string.Empty);
                            __builder4.CloseComponent();
                        };
                    }));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(198, "\r\n            ");
                    __builder3.OpenComponent<TemplateColumn<MemberUploadedPersonCourseDto>>(199);
                    __builder3.AddComponentParameter(200, "Title", "Course Provider");
                    __builder3.AddAttribute(201, "CellTemplate", (RenderFragment<CellContext<MemberUploadedPersonCourseDto>>)(context =>
                    {
                        return __builder4 =>
                        {
                            // The provider column follows the same free-text-or-lookup rule as the
                            // first two grids, applied to the uploaded record's fields.
                            if(context.Item.IsOtherCourseProvider)
                            {
                                __builder4.OpenComponent<NullableTextDisplay>(202);
                                __builder4.AddComponentParameter(203, "Text", context.Item.OtherCourseProviderCompanyName);
                                __builder4.AddComponentParameter(204, "Typo", Typo.inherit);
                                __builder4.AddComponentParameter(205, "NullText", string.Empty);
                                __builder4.CloseComponent();
                            }
                            else
                            {
                                __builder4.OpenComponent<NullableTextDisplay>(206);
                                __builder4.AddComponentParameter(207, "Text", CourseProviders.GetCompanyName(context.Item.CourseProviderCompanyId));
                                __builder4.AddComponentParameter(208, "Typo", Typo.inherit);
                                __builder4.AddComponentParameter(209, "NullText", string.Empty);
                                __builder4.CloseComponent();
                            }
                        };
                    }));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(210, "\r\n            ");
                    __builder3.OpenComponent<PropertyColumn<MemberUploadedPersonCourseDto, string>>(211);
                    __builder3.AddComponentParameter(212, "Title", "Ticket #");
                    // TicketNumber on the uploaded record is bound directly, so the number is
                    // shown exactly as the member entered it.
                    __builder3.AddComponentParameter(213, "Property", (System.Linq.Expressions.Expression<System.Func<MemberUploadedPersonCourseDto, string>>)(x => x.TicketNumber));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(214, "\r\n            ");
                    __builder3.OpenComponent<TemplateColumn<MemberUploadedPersonCourseDto>>(215);
                    __builder3.AddComponentParameter(216, "Title", "Status");
                    // For example, a row with IsRejected true shows an Error alert reading
                    // Rejected. A row with IsRejected false shows an Info alert reading Under
                    // Review, whatever its rejection date or comments hold.
                    __builder3.AddAttribute(217, "CellTemplate", (RenderFragment<CellContext<MemberUploadedPersonCourseDto>>)(context =>
                    {
                        return __builder4 =>
                        {
                            // Only IsRejected is checked. Every row that is not rejected is
                            // labelled Under Review, so no other status is shown in this table.
                            if (context.Item.IsRejected)
                            {
                                // MudAlert serves as a compact badge here: Dense reduces its
                                // padding and ContentAlignment centres the label within the cell.
                                __builder4.OpenComponent<MudAlert>(218);
                                __builder4.AddComponentParameter(219, "Severity", Severity.Error);
                                __builder4.AddComponentParameter(220, "Variant", Variant.Outlined);
                                __builder4.AddComponentParameter(221, "Dense", true);
                                __builder4.AddComponentParameter(222, "ContentAlignment", HorizontalAlignment.Center);
                                // A light red background from the MudBlazor palette fills the
                                // outlined alert, so rejected rows stand out from the blue
                                // under-review rows.
                                __builder4.AddComponentParameter(223, "Style", $"background: {Colors.Red.Lighten5}");
                                __builder4.AddAttribute(224, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                                    __builder5.AddMarkupContent(225, "\r\n                            Rejected\r\n                        ");
                                }
                                ));
                                __builder4.CloseComponent();
                            }
                            else
                            {
                                // The non-rejected branch matches the rejected one except for Info
                                // severity, the light blue background and its label, so the two
                                // badges have the same size in the column.
                                __builder4.OpenComponent<MudAlert>(226);
                                __builder4.AddComponentParameter(227, "Severity", Severity.Info);
                                __builder4.AddComponentParameter(228, "Variant", Variant.Outlined);
                                __builder4.AddComponentParameter(229, "Dense", true);
                                __builder4.AddComponentParameter(230, "ContentAlignment", HorizontalAlignment.Center);
                                __builder4.AddComponentParameter(231, "Style", $"background: {Colors.Blue.Lighten5}");
                                __builder4.AddAttribute(232, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                                    __builder5.AddMarkupContent(233, "\r\n                            Under Review\r\n                        ");
                                }
                                ));
                                __builder4.CloseComponent();
                            }
                        };
                    }));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(234, "\r\n            ");
                    __builder3.OpenComponent<TemplateColumn<MemberUploadedPersonCourseDto>>(235);
                    // This column is headed "Submitted Date", and its text comes from the
                    // extension method, not from a format pattern in this view.
                    __builder3.AddComponentParameter(236, "Title", "Submitted Date");
                    __builder3.AddAttribute(237, "CellTemplate", (RenderFragment<CellContext<MemberUploadedPersonCourseDto>>)(context =>
                    {
                        return __builder4 =>
                        {
                            __builder4.OpenComponent<NullableTextDisplay>(238);
                            // The submitted date comes preformatted from an extension method
                            // rather than through the inline pattern used for the other dates. A
                            // null result shows blank.
                            __builder4.AddComponentParameter(239, "Text", context.Item.GetFormattedSubmittedDate());
                            __builder4.AddComponentParameter(240, "Typo", Typo.inherit);
                            __builder4.AddComponentParameter(241, "NullText", string.Empty);
                            __builder4.CloseComponent();
                        };
                    }));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(242, "\r\n            ");
                    __builder3.OpenComponent<TemplateColumn<MemberUploadedPersonCourseDto>>(243);
                    // The rejection comment and rejection date columns are filled only for
                    // rejected records. Other rows show blank cells through the empty NullText.
                    __builder3.AddComponentParameter(244, "Title", "Rejection Comments");
                    __builder3.AddAttribute(245, "CellTemplate", (RenderFragment<CellContext<MemberUploadedPersonCourseDto>>)(context =>
                    {
                        return __builder4 =>
                        {
                            __builder4.OpenComponent<NullableTextDisplay>(246);
                            // Rejection comments are shown as stored. A row with no comments shows
                            // blank.
                            __builder4.AddComponentParameter(247, "Text", context.Item.RejectionComments);
                            __builder4.AddComponentParameter(248, "Typo", Typo.inherit);
                            __builder4.AddComponentParameter(249, "NullText", string.Empty);
                            __builder4.CloseComponent();
                        };
                    }));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(250, "\r\n            ");
                    __builder3.OpenComponent<TemplateColumn<MemberUploadedPersonCourseDto>>(251);
                    __builder3.AddComponentParameter(252, "Title", "Rejection Date");
                    __builder3.AddAttribute(253, "CellTemplate", (RenderFragment<CellContext<MemberUploadedPersonCourseDto>>)(context =>
                    {
                        return __builder4 =>
                        {
                            __builder4.OpenComponent<NullableTextDisplay>(254);
                            // RejectedOn is nullable, so a row without a rejection date shows
                            // blank through the empty NullText.
                            __builder4.AddComponentParameter(255, "Text", context.Item.RejectedOn?.ToString("MMM d, yyyy"));
                            __builder4.AddComponentParameter(256, "Typo", Typo.inherit);
                            __builder4.AddComponentParameter(257, "NullText", string.Empty);
                            __builder4.CloseComponent();
                        };
                    }));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(258, "\r\n            ");
                    __builder3.OpenComponent<TemplateColumn<MemberUploadedPersonCourseDto>>(259);
                    __builder3.AddComponentParameter(260, "CellStyle", "width: 160px; !important;");
                    __builder3.AddAttribute(261, "CellTemplate", (RenderFragment<CellContext<MemberUploadedPersonCourseDto>>)(context =>
                    {
                        return __builder4 =>
                        {
                            // A horizontal stack with tight spacing keeps the document link and
                            // both buttons on one line inside the fixed-width column.
                            __builder4.OpenComponent<global::MudBlazor.MudStack>(262);
                            __builder4.AddComponentParameter(263, "Row", true);
                            __builder4.AddComponentParameter(264, "Spacing", 1);
                            __builder4.AddAttribute(265, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                                // The document fetcher comes first in the action row, ahead of the
                                // edit and delete buttons, with the same two document parameters
                                // the other grids pass.
                                __builder5.OpenComponent<StoredDocumentFetcher>(266);
                                __builder5.AddComponentParameter(267, "StoredDocument", context.Item.StoredDocument);
                                __builder5.AddComponentParameter(268, "StoredDocumentId", context.Item.StoredDocumentId);
                                __builder5.CloseComponent();
                                __builder5.AddMarkupContent(269, "\r\n                        \r\n                        ");
                                // ButtonType.Button stops the click from submitting an enclosing
                                // form.
                                __builder5.OpenComponent<MudIconButton>(270);
                                __builder5.AddComponentParameter(271, "Color", MudBlazor.Color.Primary);
                                __builder5.AddComponentParameter(272, "ButtonType", MudBlazor.ButtonType.Button);
                                // Icon takes SVG path markup as a string, and MudIconButton draws
                                // it inside its own svg element, so the path data needs no
                                // wrapping here.
                                __builder5.AddComponentParameter(273, "Icon", "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M3 17.25V21h3.75L17.81 9.94l-3.75-3.75L3 17.25zM20.71 7.04c.39-.39.39-1.02 0-1.41l-2.34-2.34c-.39-.39-1.02-.39-1.41 0l-1.83 1.83 3.75 3.75 1.83-1.83z\"/>");
                                // Small size with the Filled variant keeps both buttons compact
                                // enough to share the action column with the document link.
                                __builder5.AddComponentParameter(274, "Size", Size.Small);
                                __builder5.AddComponentParameter(275, "Variant", Variant.Filled);
                                // The lambda captures this row's item, so the edit callback
                                // receives the exact record clicked. Creating the callback with
                                // this as receiver lets this component re-render once the handler
                                // completes. What editing does is decided by whoever supplies
                                // OnEdit.
                                __builder5.AddComponentParameter(276, "OnClick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => OnEdit.InvokeAsync(context.Item)));
                                __builder5.CloseComponent();
                                __builder5.AddMarkupContent(277, "\r\n                        \r\n                        ");
                                __builder5.OpenComponent<MudIconButton>(278);
                                // The delete button uses the Error colour so that it looks
                                // different from the Primary-coloured edit button next to it.
                                __builder5.AddComponentParameter(279, "Color", MudBlazor.Color.Error);
                                __builder5.AddComponentParameter(280, "ButtonType", MudBlazor.ButtonType.Button);
                                __builder5.AddComponentParameter(281, "Icon", "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M6 19c0 1.1.9 2 2 2h8c1.1 0 2-.9 2-2V7H6v12zm2.46-7.12l1.41-1.41L12 12.59l2.12-2.12 1.41 1.41L13.41 14l2.12 2.12-1.41 1.41L12 15.41l-2.12 2.12-1.41-1.41L10.59 14l-2.13-2.12zM15.5 4l-1-1h-5l-1 1H5v2h14V4z\"/>");
                                __builder5.AddComponentParameter(282, "Size", Size.Small);
                                __builder5.AddComponentParameter(283, "Variant", Variant.Filled);
                                // Delete passes the clicked item to OnDelete in the same way. This
                                // view shows no confirmation before raising it, so any
                                // confirmation has to come from the handler.
                                __builder5.AddComponentParameter(284, "OnClick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => OnDelete.InvokeAsync(context.Item)));
                                __builder5.CloseComponent();
                            }
                            ));
                            // This closes the horizontal stack that holds the document link and
                            // the two buttons for this row.
                            __builder4.CloseComponent();
                        };
                    }));
                    // This closes the action column, the last of the eight, so it stays matched to
                    // the final 135px col entry.
                    __builder3.CloseComponent();
                }
                ));
                // Closing the third grid ends the child content of the outer stack, so no further
                // grid or markup follows the submissions grid.
                __builder2.CloseComponent();
            }
            ));
            // This closes the outer MudStack opened at sequence 0. Every OpenComponent in this
            // method is paired with a CloseComponent in nesting order, and Blazor rejects render
            // output whose opens and closes do not match.
            __builder.CloseComponent();
        }
    }
}
