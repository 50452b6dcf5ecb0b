/*
 * Drives a member-facing Blazor page that creates a new course ticket or edits an existing one,
 * using render-tree code instead of markup. Initialisation loads the course and provider lookup
 * lists first and then, when a ticket id is routed in, the existing ticket, whose course and
 * provider are matched against those lists to fill the two autocompletes. Each field's change
 * handler writes straight into the shared model, and document selection keeps a snapshot of the
 * loaded file so clearing a pick can restore it. Saving validates the form, enforces the course's
 * document rule, then creates or updates through the ticket client and returns to the profile.
 */
using System.Linq.Expressions;
using MemberManager.Common;
using MemberManager.Data.DataContracts;
using MemberManager.Data.DataContracts.Company;
using MemberManager.Data.DataContracts.Shared;
using MemberManager.Data.DataContracts.Web;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Blazor.Shared.Components.EditorComponents;
using MemberManager.DataContracts;
using MemberManager.MemberPortal.Client.Shared;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using MemberManager.MemberPortal.Client.Shared.Components;
namespace MemberManager.MemberPortal.Client.Pages.Person;

/// <summary>
/// Serves two routes: without a PersonCourseId it starts a blank ticket, and with one it loads that
/// ticket for editing.
/// </summary>
[Authorize()]
[Route("/profile/my-courses/add")]
[Route("/profile/my-courses/{PersonCourseId:guid}")]
public class PersonCourseEditor : MemberPortalComponentBase
{
    /// <summary>
    /// Captured from the rendered EditForm so SaveCourseAsync can run validation on demand; it
    /// stays null until the form has rendered once.
    /// </summary>
    private EditForm? personCourseEditForm;

    /// <summary>
    /// Starts blank for a new ticket and is replaced wholesale by the loaded ticket when editing,
    /// so handlers must always read the current field.
    /// </summary>
    private MemberUploadedPersonCourseDto model = new ();

    // UI support objects
    private IList<CourseDto> courses = [];
    private IList<SafetyTrainingProviderListItem> courseProviders = [];

    /// <summary>
    /// Mirror the autocomplete selections as objects, while the model only stores their ids; the
    /// change handlers keep both sides in step.
    /// </summary>
    private CourseDto selectedCourse = new ();
    private SafetyTrainingProviderListItem selectedCourseProvider = new ();

    [Parameter]
    public Guid? PersonCourseId { get; set; }

    [Inject]
    private IMemberUploadedPersonCourseClient MemberUploadedPersonCourseClient { get; set; } = default!;
       
    /// <summary>
    /// Snapshot of the loaded ticket's stored document, shown by the document display and used to
    /// restore model.StoredDocument when a newly picked file is cleared.
    /// </summary>
    private StoredDocumentDto? originalCourseFile = null;
    /// <summary>
    /// The file currently picked in the drop input; it is null until the user picks one.
    /// </summary>
    private IBrowserFile? courseDocumentFile = null;

    protected override async Task OnInitializedAsync()
    {
        // When this configuration flag is off, the page redirects home before any loading or title
        // setup takes place.
        if (!AppState.FeatureConfiguration.IsPaymentEnabled)
        {
            RedirectToHome();
            return;
        }

        await base.OnInitializedAsync();

        // The "/profile/my-courses/add" route leaves PersonCourseId null, so it gets "New Ticket".
        AppState.PageTitle = PersonCourseId.HasValue ? "Edit Ticket" : "New Ticket";

        SetBreadcrumbs(new BreadcrumbItem("My Profile", "/my-profile"),
                       new BreadcrumbItem(AppState.PageTitle, null, true));

        // The loading flag stays on across both loads, and the form fields only render after
        // SetInitialLoadComplete marks the end of loading.
        SetLoadingActive();

        // The lookups load first: a loaded ticket's course and provider are picked from them.
        await LoadLookupsAsync();
        await LoadPersonCoursesAsync();

        SetLoadingInactive();
        SetInitialLoadComplete();
    }

    private async Task LoadPersonCoursesAsync()
    {
        // Set before the early return so a new ticket is tied to the signed-in person; when
        // editing, the model is later replaced by the loaded ticket and keeps that ticket's own
        // PersonId.
        model.PersonId = AppState.Person.PersonId;

        if (PersonCourseId is null)
        {
            return;
        }

        var existingCourse = await MemberUploadedPersonCourseClient.GetMemberUploadedPersonCourseAsync(PersonCourseId.Value);

        if (existingCourse is not null)
        {
            // If the course is in a rejected state, then clear out that status before allowing the course to be edited.
            if(existingCourse.IsRejected)
            {
                existingCourse.IsRejected = false;
                existingCourse.IsVerified = false;
                existingCourse.RejectionComments = string.Empty;
            }
            // assign the instance to the model for display and edit
            model = existingCourse;

            // Picks the matching objects out of the lookup lists by id, which is why
            // LoadLookupsAsync has to finish first.
            selectedCourse = courses.FirstOrDefault(x => x.CourseId == existingCourse.CourseId);
            selectedCourseProvider = courseProviders.FirstOrDefault(x => x.CompanyId == existingCourse.CourseProviderCompanyId);

            originalCourseFile = model.StoredDocument?.Clone();
        }
    }

    private async Task LoadLookupsAsync()
    {
        // Both requests are started before either is awaited so they run concurrently, and reading
        // Result after WhenAll does not block because both tasks have already completed.
        Task<IList<CourseDto>> coursesTask = LookupsClient.GetCoursesAsync();
        Task<IList<SafetyTrainingProviderListItem>> trainingVendorsTask = LookupsClient.GetSafetyTrainingVendorsAsync();

        // execute the tasks
        await Task.WhenAll(coursesTask, trainingVendorsTask);

        courses = coursesTask.Result;
        courseProviders = trainingVendorsTask.Result;
    }

    /// <summary>
    /// Feeds the course autocomplete and only offers active courses. An empty or blank search
    /// returns every active course. Otherwise the match is a case-insensitive substring test, so
    /// "aid" matches "First Aid".
    /// </summary>
    private Task<IEnumerable<CourseDto>> SearchCourses(string value, CancellationToken cancellationToken)
    {
        IEnumerable<CourseDto> result;

        if (string.IsNullOrWhiteSpace(value))
        {
            result = courses.Where(x => x.IsActive);
        }
        else
        {
            result = courses.Where(c => c.IsActive && c.CourseName.ToLower().Contains(value.ToLower()));
        }

        return Task.FromResult(result);
    }

    /// <summary>
    /// Keeps the displayed selection and the saved CourseId in step.
    /// </summary>
    private void OnSelectedCourseChanges(CourseDto course)
    {
        selectedCourse = course;
        model.CourseId = course.CourseId;
    }

    /// <summary>
    /// Works like SearchCourses but applies no active filter, so a blank search returns the whole
    /// provider list.
    /// </summary>
    private Task<IEnumerable<SafetyTrainingProviderListItem>> SearchCourseProviders(string value, CancellationToken cancellationToken)
    {
        IEnumerable<SafetyTrainingProviderListItem> result;

        if (string.IsNullOrWhiteSpace(value))
        {
            result = courseProviders;
        }
        else
        {
            result = courseProviders.Where(c => c.CompanyName.ToLower().Contains(value.ToLower()));
        }

        return Task.FromResult(result);
    }

    private void OnSelectedCourseProviderChanges(SafetyTrainingProviderListItem courseProvider)
    {
        selectedCourseProvider = courseProvider;
        model.CourseProviderCompanyId = courseProvider.CompanyId;
    }

    /// <summary>
    /// Passing a null file undoes a pick: the pending file is dropped and model.StoredDocument is
    /// restored from the loaded snapshot, or set to null for a ticket that had none.
    /// </summary>
    private async Task HandleCourseDocumentChanged(IBrowserFile? file)
    {
        if (file is null)
        {
            courseDocumentFile = null;
            model.StoredDocument = originalCourseFile?.Clone();
            
            return;
        }

        // The accepted types and the maximum size are not declared in this class. A rejected file
        // leaves the earlier selection and document unchanged.
        if(!AcceptedFileMimeTypes.Contains(file.ContentType))
        {
            await DialogService.ShowMessageBox("Selected File is not Accepted",
                                               "The file type that you have supplied is not one of the accepted file types. Please select another.",
                                               "OK");
            return;
        }

        // The test is >=, so a file exactly at the maximum size is rejected as well.
        if (file.Size >= MaximumFileSize)
        {
            await DialogService.ShowMessageBox("File too large.", $"Only images or PDF files smaller than {FileUtils.ConvertFileSizeToHumanReadable(MaximumFileSize)} are accepted.", "OK");
            return;
        }

        courseDocumentFile = file;

        // Creates a document object for a ticket that has none, then the helper, which is not
        // declared in this class, fills it in from the browser file.
        model.StoredDocument ??= new StoredDocumentDto();
        await PopulateDocumentDataFromBrowserFileAsync(file, model.StoredDocument);
    }

    /// <summary>
    /// The switch toggles between picking a listed provider and typing a name. Clearing the other
    /// side means the model never carries both a provider id and a free-text name.
    /// </summary>
    private void OnOtherCourseProviderChanged(bool newValue)
    {
        model.IsOtherCourseProvider = newValue;

        if (model.IsOtherCourseProvider)
        {
            selectedCourseProvider = null;
            model.CourseProviderCompanyId = null;
        }
        else
        {
            model.OtherCourseProviderCompanyName = null;
        }
    }

    private async Task SaveCourseAsync()
    {
        // Get the validation status of the form
        var isValid = personCourseEditForm?.EditContext?.Validate();

        // If it isn't valid, don't bother trying to save.
        if (isValid is null || !isValid.Value)
        {
            return;
        }

        // This rule is checked here rather than through data annotations because it depends on the
        // selected course's RequiresDocumentation flag.
        if(selectedCourse.RequiresDocumentation && model.StoredDocument is null)
        {
            await DialogService.ShowMessageBox("Document is Required", 
                                               "The selected course requires a document to be uploaded.", 
                                               "OK");
            return;

        }

        SetLoadingActive();

        // The finally always clears the loading flag, but if the client throws, the exception
        // still propagates, so neither the success toast nor the navigation runs.
        try
        {
            if(PersonCourseId is null)
            {
                await MemberUploadedPersonCourseClient.CreatePersonCourseAsync(model);
            }
            else
            {
                await MemberUploadedPersonCourseClient.UpdatePersonCourseAsync(model);
            }
        }
        finally
        {
            SetLoadingInactive();
        }

        ToastService.ShowSuccess("Submitted");

        // Returns to the profile page without forcing a reload and without replacing the history
        // entry.
        Navigation.NavigateTo("/my-profile", false, false);
    }

    private void Cancel()
    {
        Navigation.NavigateTo("/my-profile", false, false);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Wraps the whole form in an ErrorBoundary and stores its reference in
        // ComponentErrorBoundary, which is not declared in this class.
        builder.OpenComponent<ErrorBoundary>(0);
        builder.AddComponentParameter(1, "ChildContent", (RenderFragment)RenderEditForm);
        builder.AddComponentReferenceCapture(2, errorBoundary => ComponentErrorBoundary = (ErrorBoundary)errorBoundary);
        builder.CloseComponent();
    }

    private void RenderEditForm(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EditForm>(0);
        builder.AddComponentParameter(1, "Model", model);
        builder.AddComponentParameter(2, "autocomplete", "no-chrome-go-away");
        // The EditContext argument is ignored, and the child content is always RenderFormContent,
        // which reads the component fields directly.
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment<EditContext>)(_ => RenderFormContent));
        builder.AddComponentReferenceCapture(4, form => personCourseEditForm = (EditForm)form);
        builder.CloseComponent();
    }

    private void RenderFormContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<ObjectGraphDataAnnotationsValidator>(0);
        builder.CloseComponent();

        builder.OpenComponent<LoadingIndicator>(1);
        builder.AddComponentParameter(2, "IsLoading", IsLoading);
        builder.CloseComponent();

        // Before loading finishes, only the validator and the loading indicator render, so the
        // inputs never bind to the blank model before the loaded one replaces it.
        if (!IsInitialLoadingCompleted)
        {
            return;
        }

        builder.OpenComponent<MudGrid>(3);
        builder.AddComponentParameter(4, "Class", "flex-column");
        builder.AddComponentParameter(5, "ChildContent", (RenderFragment)RenderPageSections);
        builder.CloseComponent();
    }

    private void RenderPageSections(RenderTreeBuilder builder)
    {
        // The Item helper wraps each section in a MudItem. Here the course card and the buttons
        // share a row at lg size, each taking 6 of the 12 columns.
        builder.AddContent(0, Item(RenderPageHeading, xs: 12));
        builder.AddContent(1, Item(RenderCourseCard, xs: 12, lg: 6));
        builder.AddContent(2, Item(RenderActionButtons, xs: 12, lg: 6));
    }

    private void RenderPageHeading(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudText>(0);
        builder.AddComponentParameter(1, "Typo", Typo.h4);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(title => title.AddContent(0, AppState.PageTitle)));
        builder.CloseComponent();
    }

    private void RenderCourseCard(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudCard>(0);
        builder.AddComponentParameter(1, "Elevation", 6);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(card =>
        {
            card.OpenComponent<MudCardContent>(0);
            card.AddComponentParameter(1, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudGrid>(0);
                content.AddComponentParameter(1, "ChildContent", (RenderFragment)RenderCourseFields);
                content.CloseComponent();
            }));
            card.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void RenderCourseFields(RenderTreeBuilder builder)
    {
        builder.AddContent(0, Item(RenderCourseSelection, xs: 12));

        // The two branches use different sequence numbers, 1 and 2, so the render diff treats
        // flipping the switch as swapping one component for another rather than reusing a frame.
        if (model.IsOtherCourseProvider)
        {
            builder.AddContent(1, Item(RenderOtherCourseProviderName, xs: 8, sm: 9));
        }
        else
        {
            builder.AddContent(2, Item(RenderCourseProviderSelection, xs: 8, sm: 9));
        }

        builder.AddContent(3, Item(RenderOtherCourseProviderSwitch, xs: 4, sm: 3));
        builder.AddContent(4, Item(RenderTicketNumber, xs: 12));
        builder.AddContent(5, Item(RenderTicketIssuedDate, xs: 12));
        builder.AddContent(6, Item(RenderTicketExpiryDate, xs: 12));
        builder.AddContent(7, Item(RenderCourseDocumentInput, xs: 12));
        builder.AddContent(8, Item(RenderStoredDocumentDisplay, xs: 12));
    }

    private void RenderCourseSelection(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudAutocomplete<CourseDto>>(0);
        builder.AddComponentParameter(1, "Label", "Courses");
        builder.AddComponentParameter(2, "Value", selectedCourse);
        builder.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<CourseDto>(this, OnSelectedCourseChanges));
        builder.AddComponentParameter(4, "SearchFunc", new Func<string, CancellationToken, Task<IEnumerable<CourseDto>>>(SearchCourses));
        builder.AddComponentParameter(5, "ToStringFunc", new Func<CourseDto, string>(course => course?.CourseName));
        // Passing null lifts the autocomplete's item limit, so every matching entry is listed.
        builder.AddComponentParameter(6, "MaxItems", (int?)null);
        builder.CloseComponent();

        // Validation messages are bound to the model's id properties, not to the selected objects
        // shown in the autocompletes.
        builder.AddContent(7, Validation(() => model.CourseId));
    }

    private void RenderOtherCourseProviderName(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudTextField<string>>(0);
        builder.AddComponentParameter(1, "Label", "Course Provider Name");
        builder.AddComponentParameter(2, "MaxLength", 100);
        builder.AddComponentParameter(3, "Value", model.OtherCourseProviderCompanyName);
        builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<string>(this, value => model.OtherCourseProviderCompanyName = value));
        builder.CloseComponent();

        builder.AddContent(5, Validation(() => model.OtherCourseProviderCompanyName));
    }

    private void RenderCourseProviderSelection(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudAutocomplete<SafetyTrainingProviderListItem>>(0);
        builder.AddComponentParameter(1, "Label", "Course Providers");
        builder.AddComponentParameter(2, "Value", selectedCourseProvider);
        builder.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<SafetyTrainingProviderListItem>(this, OnSelectedCourseProviderChanges));
        builder.AddComponentParameter(4, "SearchFunc", new Func<string, CancellationToken, Task<IEnumerable<SafetyTrainingProviderListItem>>>(SearchCourseProviders));
        builder.AddComponentParameter(5, "ToStringFunc", new Func<SafetyTrainingProviderListItem, string>(provider => provider?.CompanyName));
        builder.AddComponentParameter(6, "MaxItems", (int?)null);
        builder.CloseComponent();

        // This message only renders in the provider-picker branch, while
        // RenderOtherCourseProviderName shows the message for the typed name instead.
        builder.AddContent(7, Validation(() => model.CourseProviderCompanyId));
    }

    private void RenderOtherCourseProviderSwitch(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudSwitch<bool>>(0);
        builder.AddComponentParameter(1, "Value", model.IsOtherCourseProvider);
        builder.AddComponentParameter(2, "ValueChanged", EventCallback.Factory.Create<bool>(this, OnOtherCourseProviderChanged));
        builder.AddComponentParameter(3, "Color", Color.Primary);
        builder.AddComponentParameter(4, "Class", "mt-4");
        builder.AddComponentParameter(5, "Label", "Other");
        builder.CloseComponent();
    }

    private void RenderTicketNumber(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudTextField<string>>(0);
        builder.AddComponentParameter(1, "Label", "Ticket #");
        builder.AddComponentParameter(2, "Value", model.TicketNumber);
        builder.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<string>(this, value => model.TicketNumber = value));
        builder.CloseComponent();
    }

    private void RenderTicketIssuedDate(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudDateTimeOffsetPicker>(0);
        builder.AddComponentParameter(1, "Label", "Ticket Issued Date");
        // The issued-date picker is the only control given a Required flag directly, and the
        // expiry date has only a validation message.
        builder.AddComponentParameter(2, "Required", true);
        builder.AddComponentParameter(3, "Value", model.TicketIssuedDate);
        builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<DateTimeOffset?>(this, value => model.TicketIssuedDate = value));
        builder.CloseComponent();

        builder.AddContent(5, Validation(() => model.TicketIssuedDate));
    }

    private void RenderTicketExpiryDate(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudDateTimeOffsetPicker>(0);
        builder.AddComponentParameter(1, "Label", "Ticket Expiry Date");
        builder.AddComponentParameter(2, "Value", model.TicketExpiryDate);
        builder.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<DateTimeOffset?>(this, value => model.TicketExpiryDate = value));
        builder.CloseComponent();

        builder.AddContent(4, Validation(() => model.TicketExpiryDate));
    }

    private void RenderCourseDocumentInput(RenderTreeBuilder builder)
    {
        builder.OpenComponent<FileDragAndDropInput>(0);
        builder.AddComponentParameter(1, "File", courseDocumentFile);
        builder.AddComponentParameter(2, "AllowAllFileTypes", false);
        builder.AddComponentParameter(3, "Disabled", IsLoading);
        builder.AddComponentParameter(4, "OnFileSelectionChanged", EventCallback.Factory.Create<IBrowserFile>(this, HandleCourseDocumentChanged));
        builder.CloseComponent();

        // The document error is tied to StoredDocumentId, while the requires-document rule itself
        // is enforced in SaveCourseAsync.
        builder.AddContent(5, Validation(() => model.StoredDocumentId));
    }

    private void RenderStoredDocumentDisplay(RenderTreeBuilder builder)
    {
        builder.OpenComponent<StoredDocumentFileSelectionDisplay>(0);
        builder.AddComponentParameter(1, "StoredDocument", originalCourseFile);
        builder.AddComponentParameter(2, "StoredDocumentId", model.StoredDocumentId);
        // The delete button is shown only while no new file is picked, because a pending upload
        // already replaces the stored file.
        builder.AddComponentParameter(3, "ShowDeleteButton", courseDocumentFile is null);
        builder.AddComponentParameter(4, "DocumentFlagForDeletionChanged", EventCallback.Factory.Create<bool>(this, flagged => model.StoredDocument.IsFlaggedForDeletion = flagged));
        builder.CloseComponent();
    }

    private void RenderActionButtons(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudGrid>(0);
        builder.AddComponentParameter(1, "Justify", Justify.FlexEnd);
        builder.AddComponentParameter(2, "Spacing", 1);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(buttons =>
        {
            // Each button is wrapped in an Item with no breakpoints, so the grid sizes them itself
            // and right-aligns them through FlexEnd.
            buttons.AddContent(0, Item(ActionButton("Save", Color.Success, EventCallback.Factory.Create<MouseEventArgs>(this, SaveCourseAsync))));
            buttons.AddContent(1, Item(ActionButton("Cancel", Color.Default, EventCallback.Factory.Create<MouseEventArgs>(this, Cancel))));
        }));
        builder.CloseComponent();
    }

    private RenderFragment ActionButton(string text, Color color, EventCallback<MouseEventArgs> onClick) => builder =>
    {
        builder.OpenComponent<MudButton>(0);
        builder.AddComponentParameter(1, "Variant", Variant.Filled);
        builder.AddComponentParameter(2, "Color", color);
        // The button type is plain Button rather than Submit, so clicking it never submits the
        // EditForm. Validation happens only through SaveCourseAsync's own Validate call.
        builder.AddComponentParameter(3, "ButtonType", ButtonType.Button);
        // Both buttons are disabled while loading is active, which blocks a second save while one
        // is still in flight.
        builder.AddComponentParameter(4, "Disabled", IsLoading);
        builder.AddComponentParameter(5, "OnClick", onClick);
        builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(content => content.AddContent(0, text)));
        builder.CloseComponent();
    };

    /// <summary>
    /// Adds only the breakpoints that are passed. For example, Item(x, xs: 8, sm: 9) produces a
    /// MudItem with xs=8 and sm=9 and no lg. Each breakpoint keeps a fixed sequence number, whether
    /// or not the others are present.
    /// </summary>
    private static RenderFragment Item(RenderFragment content, int? xs = null, int? sm = null, int? lg = null) => builder =>
    {
        builder.OpenComponent<MudItem>(0);

        if (xs.HasValue)
        {
            builder.AddComponentParameter(1, "xs", xs.Value);
        }

        if (sm.HasValue)
        {
            builder.AddComponentParameter(2, "sm", sm.Value);
        }

        if (lg.HasValue)
        {
            builder.AddComponentParameter(3, "lg", lg.Value);
        }

        builder.AddComponentParameter(4, "ChildContent", content);
        builder.CloseComponent();
    };

    /// <summary>
    /// Builds a ValidationMessage for the given model expression. The messages come from the
    /// EditContext filled in by ObjectGraphDataAnnotationsValidator.
    /// </summary>
    private static RenderFragment Validation<TValue>(Expression<Func<TValue>> field) => builder =>
    {
        builder.OpenComponent<ValidationMessage<TValue>>(0);
        builder.AddComponentParameter(1, "For", field);
        builder.CloseComponent();
    };

}
