/*
 * Base component for course views: it holds the course and provider lookups, the person's courses
 * already split into job-ready and other lists, the pending member-uploaded courses, and edit and
 * delete callbacks as parameters. PersonCourses fills parameters with these exact names when it
 * renders its mobile and desktop views.
 */
using MemberManager.Data.DataContracts.Company;
using MemberManager.Data.DataContracts.Person;
using MemberManager.Data.DataContracts.Shared;
using MemberManager.Data.DataContracts.Web;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;

namespace MemberManager.MemberPortal.Client.Pages.Person.PersonComponents;

public class PersonCourseViewBase : MemberPortalComponentBase
{
    
    [Parameter]
    public IEnumerable<CourseDto> Courses { get; set; }
    
    [Parameter]
    public IEnumerable<SafetyTrainingProviderListItem> CourseProviders { get; set; }
    
    [Parameter]
    public List<PersonCourseDto> JobReadyCourses { get; set; }

    [Parameter]
    public List<PersonCourseDto> OtherPersonCourses { get; set; }
    
    [Parameter]
    public List<MemberUploadedPersonCourseDto> AllPendingPersonCourses { get; set; }

    /// <summary>
    /// PersonCourses binds this to a handler that navigates to the edit page of the given pending
    /// course.
    /// </summary>
    [Parameter]
    public EventCallback<MemberUploadedPersonCourseDto> OnEdit { get; set; }
    /// <summary>
    /// PersonCourses binds this to a handler that asks for confirmation, deletes the pending course
    /// and then reloads the pending list.
    /// </summary>
    [Parameter]
    public EventCallback<MemberUploadedPersonCourseDto> OnDelete { get; set; }
}
