/*
 * Provides the case-insensitive search behind three course lists on the desktop view: ticket
 * records, other tickets, and tickets uploaded for review. Each list has its own search string and
 * a predicate over its row type, so typing in one box never filters another. Every predicate first
 * lets all rows through when its string is blank. Otherwise it returns true at the first field
 * that contains the text: course name, ticket number, issued or expiry date, and provider name.
 * The pending predicate also checks rejection comments and the submitted date. SearchField builds
 * the text box that writes one of these strings through the callback it is given.
 */
using System.Linq;

using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Person.PersonComponents;

public partial class PersonCoursesDesktopView : PersonCourseViewBase
{
    /// <summary>
    /// Each string starts empty, so every row shows until the user types; each predicate below
    /// reads only its own string.
    /// </summary>
    private string PersonCourseSearchString { get; set; } = string.Empty;
    private string OtherPersonCourseSearchString { get; set; } = string.Empty;
    private string PendingPersonCourseSearchString { get; set; } = string.Empty;

    /// <summary>
    /// A grid toolbar's search box; each keystroke writes the search text its QuickFilter reads.
    /// </summary>
    private RenderFragment SearchField(string searchString, Action<string> searchStringChanged) => builder =>
    {
        // The sequence numbers are fixed literals for each position, as Blazor's render-tree
        // diffing expects, so the same slot keeps the same number on every render.
        builder.OpenComponent<MudItem>(0);
        builder.AddComponentParameter(1, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<MudTextField<string>>(0);
            item.AddComponentParameter(1, "Value", searchString);
            // Creating the callback with this component as receiver makes Blazor re-render this
            // component after the new text is stored, which reapplies the predicates.
            item.AddComponentParameter(2, "ValueChanged", EventCallback.Factory.Create(this, searchStringChanged));
            item.AddComponentParameter(3, "Placeholder", "Search");
            item.AddComponentParameter(4, "Adornment", Adornment.Start);
            item.AddComponentParameter(5, "AdornmentIcon", Icons.Material.Filled.Search);
            item.AddComponentParameter(6, "Immediate", true);
            item.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Fields are tried from cheapest to most involved, and the method returns at the first hit.
    /// For example, text "first" matches a row whose course name contains "First" even when no
    /// other field does.
    /// </summary>
    private bool PersonCourseSearchFunc(MemberManager.Data.DataContracts.Person.PersonCourseDto element)
    {
        // Whitespace-only text counts as no search, so all rows match.
        if (string.IsNullOrWhiteSpace(PersonCourseSearchString))
            return true;

        // The course is found by a linear scan of Courses; a row whose CourseId has no entry gets
        // an empty name, which a non-blank search can never contain.
        var courseName = Courses.FirstOrDefault(c => c.CourseId == element.CourseId)?.CourseName ?? string.Empty;

        if (courseName.Contains(PersonCourseSearchString, System.StringComparison.OrdinalIgnoreCase))
            return true;

        if ((element.TicketNumber ?? string.Empty).Contains(PersonCourseSearchString, System.StringComparison.OrdinalIgnoreCase))
            return true;

        // A missing date is skipped rather than formatted; present dates use the current culture's
        // month abbreviation, so a month abbreviation typed by the user matches every ticket
        // issued in that month.
        if (element.TicketIssuedDate.HasValue && element.TicketIssuedDate.Value.ToString("MMM d, yyyy").Contains(PersonCourseSearchString, System.StringComparison.OrdinalIgnoreCase))
            return true;

        if (element.TicketExpiryDate.HasValue && element.TicketExpiryDate.Value.ToString("MMM d, yyyy").Contains(PersonCourseSearchString, System.StringComparison.OrdinalIgnoreCase))
            return true;

        // For a free-text provider the typed company name is searched, otherwise the name is
        // looked up from CourseProviders by id; a null result becomes empty and cannot match.
        var providerName = element.IsOtherCourseProvider
            ? element.OtherCourseProviderCompanyName ?? string.Empty
            : MemberManager.Blazor.Shared.Extensions.CompanyLookupExtensions.GetCompanyName(CourseProviders, element.CourseProviderCompanyId) ?? string.Empty;

        if (providerName.Contains(PersonCourseSearchString, System.StringComparison.OrdinalIgnoreCase))
            return true;

        return false;
    }

    /// <summary>
    /// Same field order and rules as PersonCourseSearchFunc, reading OtherPersonCourseSearchString
    /// instead.
    /// </summary>
    private bool OtherPersonCourseSearchFunc(MemberManager.Data.DataContracts.Person.PersonCourseDto element)
    {
        if (string.IsNullOrWhiteSpace(OtherPersonCourseSearchString))
            return true;

        var courseName = Courses.FirstOrDefault(c => c.CourseId == element.CourseId)?.CourseName ?? string.Empty;
        if (courseName.Contains(OtherPersonCourseSearchString, System.StringComparison.OrdinalIgnoreCase))
            return true;

        if ((element.TicketNumber ?? string.Empty).Contains(OtherPersonCourseSearchString, System.StringComparison.OrdinalIgnoreCase))
            return true;

        if (element.TicketIssuedDate.HasValue && element.TicketIssuedDate.Value.ToString("MMM d, yyyy").Contains(OtherPersonCourseSearchString, System.StringComparison.OrdinalIgnoreCase))
            return true;

        if (element.TicketExpiryDate.HasValue && element.TicketExpiryDate.Value.ToString("MMM d, yyyy").Contains(OtherPersonCourseSearchString, System.StringComparison.OrdinalIgnoreCase))
            return true;

        var providerName = element.IsOtherCourseProvider
            ? element.OtherCourseProviderCompanyName ?? string.Empty
            : MemberManager.Blazor.Shared.Extensions.CompanyLookupExtensions.GetCompanyName(CourseProviders, element.CourseProviderCompanyId) ?? string.Empty;
        if (providerName.Contains(OtherPersonCourseSearchString, System.StringComparison.OrdinalIgnoreCase))
            return true;

        return false;
    }

    /// <summary>
    /// Works on the uploaded-course type and checks the same five fields, then two fields only
    /// these rows carry.
    /// </summary>
    private bool PendingPersonCourseSearchFunc(MemberManager.Data.DataContracts.Web.MemberUploadedPersonCourseDto element)
    {
        if (string.IsNullOrWhiteSpace(PendingPersonCourseSearchString))
            return true;

        var courseName = Courses.FirstOrDefault(c => c.CourseId == element.CourseId)?.CourseName ?? string.Empty;
        if (courseName.Contains(PendingPersonCourseSearchString, System.StringComparison.OrdinalIgnoreCase))
            return true;

        if ((element.TicketNumber ?? string.Empty).Contains(PendingPersonCourseSearchString, System.StringComparison.OrdinalIgnoreCase))
            return true;

        if (element.TicketIssuedDate.HasValue && element.TicketIssuedDate.Value.ToString("MMM d, yyyy").Contains(PendingPersonCourseSearchString, System.StringComparison.OrdinalIgnoreCase))
            return true;

        if (element.TicketExpiryDate.HasValue && element.TicketExpiryDate.Value.ToString("MMM d, yyyy").Contains(PendingPersonCourseSearchString, System.StringComparison.OrdinalIgnoreCase))
            return true;

        var providerName = element.IsOtherCourseProvider
            ? element.OtherCourseProviderCompanyName ?? string.Empty
            : MemberManager.Blazor.Shared.Extensions.CompanyLookupExtensions.GetCompanyName(CourseProviders, element.CourseProviderCompanyId) ?? string.Empty;
        if (providerName.Contains(PendingPersonCourseSearchString, System.StringComparison.OrdinalIgnoreCase))
            return true;

        // Rejection comments are searched even for rows not rejected; a null comment becomes empty
        // and never matches.
        if ((element.RejectionComments ?? string.Empty).Contains(PendingPersonCourseSearchString, System.StringComparison.OrdinalIgnoreCase))
            return true;

        // The submitted date is matched in whatever text the shared formatter returns, so searches
        // follow that format rather than "MMM d, yyyy".
        var formattedSubmittedDate = MemberManager.Blazor.Shared.Extensions.MemberUploadedPersonCourseExtensions.GetFormattedSubmittedDate(element);
        if ((formattedSubmittedDate ?? string.Empty).Contains(PendingPersonCourseSearchString, System.StringComparison.OrdinalIgnoreCase))
            return true;

        return false;
    }
}
