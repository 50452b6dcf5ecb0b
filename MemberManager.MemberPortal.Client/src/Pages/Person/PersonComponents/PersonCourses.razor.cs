/*
 * Loads the signed-in person's courses, the pending member-uploaded courses and the course and
 * provider lookups, then splits the person's courses into job-ready and other lists. The split
 * uses each course's settings as of the ticket issue date. The results go to a mobile or a desktop
 * view chosen by screen breakpoint. Edits from a view navigate away, and deletes remove a pending
 * course and reload only the pending list.
 */
using MemberManager.Data.DataContracts.Company;
using MemberManager.Data.DataContracts.Person;
using MemberManager.Data.DataContracts.Shared;
using MemberManager.Data.DataContracts.Web;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor; using MudBlazor.State;
using MemberManager.Blazor.Shared.Extensions;
using System.Collections.Concurrent;


namespace MemberManager.MemberPortal.Client.Pages.Person.PersonComponents;

public class PersonCourses : MemberPortalComponentBase
{
    private List<MemberUploadedPersonCourseDto> pendingCoursesItems = [];
    private List<PersonCourseDto> personCoursesItems = [];
    /// <summary>
    /// Filled only by SortPersonCourses, together with otherCoursesItems.
    /// </summary>
    private List<PersonCourseDto> albertaJobReadyCoursesItems = [];
    private List<PersonCourseDto> otherCoursesItems = [];
    /// <summary>
    /// Course lookup used by SortPersonCourses to find each person course's settings.
    /// </summary>
    private IList<CourseDto> courses = [];
    private IList<SafetyTrainingProviderListItem> courseProviders = [];

    [Inject]
    public IMemberUploadedPersonCourseClient MemberUploadedPersonCoursesClient { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        SetLoadingActive();

        // The lookups and the person's courses load concurrently, and sorting must wait for both
        // because it needs courses and personCoursesItems.
        await Task.WhenAll(LoadLookupsAsync(), LoadCoursesAsync());

        SortPersonCourses();

        SetLoadingInactive();
    }

    private async Task LoadCoursesAsync()
    {
        // Load courses and pending courses in parallel
        var coursesTask = Task.Run(async () => personCoursesItems = await PersonClient.GetCoursesAsync());
        // Each task assigns its result straight to a field, so nothing has to be read back from
        // the tasks after WhenAll.
        var memberCoursesTask = Task.Run(async () => pendingCoursesItems = await MemberUploadedPersonCoursesClient.GetMemberUploadedPersonCoursesAsync());

        await Task.WhenAll(coursesTask, memberCoursesTask);
    }

    private async Task LoadLookupsAsync()
    {
        var coursesTask = LookupsClient.GetCoursesAsync();
        var trainingVendorsTask = LookupsClient.GetSafetyTrainingVendorsAsync();

        await Task.WhenAll(coursesTask, trainingVendorsTask);

        // Result does not block here because WhenAll has already completed both tasks.
        courses = coursesTask.Result;
        courseProviders = trainingVendorsTask.Result;
    }

    /// <summary>
    /// Rebuilds both display lists from personCoursesItems, so it can be rerun without duplicating
    /// entries.
    /// </summary>
    private void SortPersonCourses()
    {
        otherCoursesItems.Clear();
        albertaJobReadyCoursesItems.Clear();

        // Person courses with no CourseId go into neither list and are not shown in the job-ready
        // or other sections.
        var personCourses = personCoursesItems.Where(pc => pc.CourseId.HasValue);
        foreach (var personCourse in personCourses)
        {
            // SingleOrDefault throws if the lookup holds two courses with the same CourseId, and
            // gives null if it holds none.
            var matchingCourse = courses.SingleOrDefault(c => c.CourseId == personCourse.CourseId);

            // A course is judged by its settings at the ticket issue date, so a course that became
            // job-ready later does not count for an older ticket. A course with no issue date, no
            // matching lookup or no snapshot for that date goes to the other list.
            if (personCourse.TicketIssuedDate.HasValue && matchingCourse?.HasSnapshotAvailableForDate(personCourse.TicketIssuedDate.Value) == true)
            {
                // Check the options for this course as of the ticket issue date
                var courseOptions = matchingCourse.GetSettingsForDate(personCourse.TicketIssuedDate.Value);

                // IsJobReadyCourse is compared with true, so both false and null send the course
                // to the other list.
                if (courseOptions.IsJobReadyCourse == true)
                    albertaJobReadyCoursesItems.Add(personCourse);
                else otherCoursesItems.Add(personCourse);
            }
            else otherCoursesItems.Add(personCourse);
        }
    }
    private void EditMemberUploadedPersonCourse(MemberUploadedPersonCourseDto course) { Navigation.NavigateTo($"profile/my-courses/{course.MemberUploadedPersonCourseId}"); }
    /// <summary>
    /// Only pending member-uploaded courses are deleted here, so the sorted lists of issued courses
    /// do not need rebuilding afterwards.
    /// </summary>
    private async Task DeleteCourseAsync(MemberUploadedPersonCourseDto course)
    {
        var confirmed = await DialogService.Confirm("Delete Pending Course?","Are you sure you wish to delete this record and all associated documents?");
        // A dismissed dialog, with a null or false result, leaves the record untouched.
        if (confirmed != true) return;

        SetLoadingActive();
        await MemberUploadedPersonCoursesClient.DeleteMemberUploadedPersonCourseAsync(course.MemberUploadedPersonCourseId);
        // The pending list is fetched again rather than having the item removed locally, so the
        // list shown matches the server.
        pendingCoursesItems = await MemberUploadedPersonCoursesClient.GetMemberUploadedPersonCoursesAsync();
        SetLoadingInactive();
        ToastService.ShowSuccess("Record Has Been Deleted Successfully.");
        // Triggers a re-render so the views receive the new pending list.
        StateHasChanged();
    }

    /// <summary>
    /// Both views stay in the tree, each wrapped in an inverted MudHidden. With Invert set, content
    /// shows only at the given breakpoint, so the mobile view appears at MdAndDown and the desktop
    /// view at LgAndUp.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudBreakpointProvider>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(providerBuilder =>
        {
            providerBuilder.OpenComponent<MudHidden>(2);
            providerBuilder.AddComponentParameter(3, "Breakpoint", Breakpoint.MdAndDown);
            providerBuilder.AddComponentParameter(4, "Invert", true);
            providerBuilder.AddAttribute(5, "ChildContent", (RenderFragment)(hiddenBuilder => RenderCoursesView<PersonCoursesMobileView>(hiddenBuilder)));
            providerBuilder.CloseComponent();

            providerBuilder.OpenComponent<MudHidden>(6);
            providerBuilder.AddComponentParameter(7, "Breakpoint", Breakpoint.LgAndUp);
            providerBuilder.AddComponentParameter(8, "Invert", true);
            providerBuilder.AddAttribute(9, "ChildContent", (RenderFragment)(hiddenBuilder => RenderCoursesView<PersonCoursesDesktopView>(hiddenBuilder)));
            providerBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The parameter names given here must match the view's parameter names, or setting the
    /// parameters fails at run time. The casts make the IList lookups match the IEnumerable
    /// parameter types.
    /// </summary>
    private void RenderCoursesView<TView>(RenderTreeBuilder builder) where TView : IComponent
    {
        builder.OpenComponent<TView>(0);
        builder.AddComponentParameter(1, "Courses", (IEnumerable<CourseDto>)courses);
        builder.AddComponentParameter(2, "CourseProviders", (IEnumerable<SafetyTrainingProviderListItem>)courseProviders);
        builder.AddComponentParameter(3, "JobReadyCourses", albertaJobReadyCoursesItems);
        builder.AddComponentParameter(4, "OtherPersonCourses", otherCoursesItems);
        builder.AddComponentParameter(5, "AllPendingPersonCourses", pendingCoursesItems);
        builder.AddComponentParameter(6, "OnEdit", EventCallback.Factory.Create<MemberUploadedPersonCourseDto>(this, EditMemberUploadedPersonCourse));
        builder.AddComponentParameter(7, "OnDelete", EventCallback.Factory.Create<MemberUploadedPersonCourseDto>(this, DeleteCourseAsync));
        builder.CloseComponent();
    }
}
